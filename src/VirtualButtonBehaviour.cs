/*
 * Adds nothing to VirtualButtonAbstractBehaviour;
 * VuforiaBehaviourComponentFactory.AddVirtualButtonBehaviour creates it.
 */
using UnityEngine;

public class VirtualButtonBehaviour : VirtualButtonAbstractBehaviour
{
}

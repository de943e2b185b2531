/*
 * Installs a new VuforiaBehaviourComponentFactory as BehaviourComponentFactory.Instance during
 * Awake.
 */
using UnityEngine;

public class ComponentFactoryStarterBehaviour : MonoBehaviour
{
    void Awake()
    {
        BehaviourComponentFactory.Instance = new VuforiaBehaviourComponentFactory();
    }
}

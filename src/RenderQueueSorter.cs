/*
 * Assigns each group's queue number to every non-null material listed in that group, then destroys
 * only this component, leaving its GameObject in place.
 */
using UnityEngine;

public class RenderQueueSorter : MonoBehaviour
{
	[System.Serializable]
	public class QueueGroup
	{
		public int queue;
		public Material[] materials;
	}
	public QueueGroup[] queueGroups;
	
	static bool queuesSet = false;
	
	void Awake()
	{
		if(queuesSet)
		{
			GameObject.Destroy(this);
			return;
		}
		for(int ii=0;ii<queueGroups.Length;ii++)
		{
			QueueGroup qq = queueGroups[ii];
			for(int jj=0;jj<qq.materials.Length;jj++)
			{
				if(qq.materials[jj] != null)
					qq.materials[jj].renderQueue = qq.queue;
			}
		}
		GameObject.Destroy(this);
	}
}

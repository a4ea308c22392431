/*
 * Gives its object a trigger collider, adding a BoxCollider if none exists. On entry, objects
 * tagged TrigerNew advance the region, and others pass their name to TrigerTips.
 */
using UnityEngine;


public class TrigerTips : MonoBehaviour
{
	private void Start()
	{
		Collider component = base.GetComponent<Collider>();
		if (component != null)
		{
			component.isTrigger = true;
		}
		else
		{
			component = base.gameObject.AddComponent<BoxCollider>();
			component.isTrigger = true;
		}
	}
	private void OnTriggerEnter(Collider collider)
	{
		if (base.gameObject.tag == "TrigerNew")
		{
			SingletonUnity<SpecialLevelManager>.Instance.TrigerNew();
		}
		else
		{
			SingletonUnity<SpecialLevelManager>.Instance.TrigerTips(base.gameObject.name);
		}
	}
}

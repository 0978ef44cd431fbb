/*
 * Empty component: its constructor, Start and Main do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class showAd : MonoBehaviour
{
	public showAd()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Main()
	{
	}
}

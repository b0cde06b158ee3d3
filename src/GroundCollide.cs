/*
 * Holds only a private counter colide and an empty Main, so it adds no behaviour.
 */
using UnityEngine;
using System;

[System.Serializable]
public class GroundCollide : MonoBehaviour
{
	private int colide;
	public virtual void Main () {
	}
}

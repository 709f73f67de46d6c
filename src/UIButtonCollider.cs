/*
 * A Graphic whose mesh fill adds no vertices, so it draws nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIButtonCollider : Graphic {

	public bool showHandCursor;

	
	// Use this for initialization
	protected override void Start () {
		
	}
	
	protected override void OnFillVBO(List<UIVertex> vbo)
	{
	}
}

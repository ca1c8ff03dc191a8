/*
 * Judges a paint-over level by estimating how much area was painted. Start caches the stroke width
 * and point spacing from PaintPanel. JudgeWin counts the drawn points inside drawCollider, treats
 * each as one strip of unitArea, and swaps the two sprites once enough area is covered.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelStuff : MonoBehaviour
{
	public float areaPercent = 0.07f;
	
	private float paintDis;
	private float unitArea;

	private LineRenderer line;
	private float drawColliderArea;
	public BoxCollider2D drawCollider;

	public SpriteRenderer sp1;
	public SpriteRenderer sp2;

	bool win;

	void Start ()
	{
		paintDis = PaintPanel.Instance.paintDis;
		line = PaintPanel.Instance.line;
		// Each recorded point stands for a strip one line-width wide and paintDis long.
		unitArea = line.startWidth * paintDis;
		drawColliderArea = drawCollider.size.x * drawCollider.size.y;

		sp1.color = Color.white;
		sp2.color = new Color (1, 1, 1, 0);
	}

	public void SetUp ()
	{
	}

	public bool JudgeWin ()
	{
		if (win)
			return false;

		var filter = new ContactFilter2D();
		filter.useTriggers = true;
		// Any overlap between the stroke's collider and a trigger on layer 11 blocks the win.
		filter.layerMask = 1 << 11;
		filter.useLayerMask = true;
		var results = new List<Collider2D>();
		if (line.GetComponent<Collider2D>().OverlapCollider(filter, results) > 0) {
			return false;
		}
		
		Vector3[] drawPoints = PaintPanel.Instance.drawPoints.ToArray ();
		float paintedArea = 0;
		for (int i = 0; i < drawPoints.Length; i++)
		{
			if (drawCollider.OverlapPoint (drawPoints [i]))
			{
				paintedArea += unitArea;
			}
		}

		// Example: with unitArea 0.02 and a 4x3 box at 7%, the total must exceed 0.84, so 43
		// points must fall inside.
		if (paintedArea > drawColliderArea * areaPercent)
		{
			LevelFinish ();
			return true;
		}
		return false;
	}

	public void LevelFinish ()
	{
		sp2.color = Color.white;
		sp1.color = new Color (1, 1, 1, 0);
		win = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}

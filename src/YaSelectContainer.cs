/*
 * A selectable grid cell that shows an emoji. SetUp fills its text, grid indices and edge flag and
 * clears the selection mark. A cell holds at most one line to a neighbour on its left and one on
 * its right, where null means no link. SetLeftLine and SetRightLine record a link on this side
 * only, so the caller sets the partner's opposite side. Pointer down and pointer enter are passed
 * on as events carrying this cell.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public enum RemoveLineType
{
	Left,
	Right,
	All
}

public class YaSelectContainer : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler
{
	public struct LineStuff
	{
		public YaSelectContainer otherContainer;
		public LineRenderer line;
	}

	public Text emojiText;
	public GameObject selectMark;
	public Transform leftPoint;
	public Transform rightPoint;

	public int indexX;
	public int indexY;
	public bool isEdge;

	public LineStuff? leftLineStuff;
	public LineStuff? rightLineStuff;

	public event Action<YaSelectContainer> OnPointDownEvent;
	public event Action<YaSelectContainer> OnPointEnterEvent;

	public void SetUp (string emoji, int indexX, int indexY, bool isEdge)
	{
		emojiText.text = emoji;
		this.indexX = indexX;
		this.indexY = indexY;
		this.isEdge = isEdge;
		SetSelect (false);
	}

	public void SetSelect (bool select)
	{
		selectMark.SetActive (select);
	}

	public void SetLeftLine (YaSelectContainer other, LineRenderer line)
	{
		leftLineStuff = new LineStuff { otherContainer = other, line = line };
	}

	public void SetRightLine (YaSelectContainer other, LineRenderer line)
	{
		rightLineStuff = new LineStuff { otherContainer = other, line = line };
	}

	/// <summary>
	/// Left removes only the left link, Right only the right, and All both. The partner's matching
	/// field is cleared too, so neither cell keeps a link to the destroyed line.
	/// </summary>
	public void RemoveLine (RemoveLineType type)
	{
		if (type != RemoveLineType.Right && leftLineStuff != null)
		{
			var stuff = leftLineStuff.Value;
			leftLineStuff = null;
			stuff.otherContainer.rightLineStuff = null;
			Destroy (stuff.line.gameObject);
		}

		if (type != RemoveLineType.Left && rightLineStuff != null)
		{
			var stuff = rightLineStuff.Value;
			rightLineStuff = null;
			stuff.otherContainer.leftLineStuff = null;
			Destroy (stuff.line.gameObject);
		}
	}

	public void OnPointerDown (PointerEventData eventData)
	{
		OnPointDownEvent?.Invoke (this);
	}

	public void OnPointerEnter (PointerEventData eventData)
	{
		OnPointEnterEvent?.Invoke (this);
	}
}

/*
 * Builds and runs one board of the line-matching puzzle. SetUp creates a selection container per
 * grid cell, shuffles their display order and listens for their pointer events. Taps and drags
 * pick a container and join it to one in the neighbouring column with a cloned line, while a
 * shared rubber-band line follows the pointer. Edge-column containers need one link and middle
 * ones need both sides. Once every container meets that, JudgeWin checks that each link joins
 * containers from the same source row and reports the result to CanvasController.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LevelStuffLines : MonoBehaviour
{

	public YaSelectContainer selectContainerPrefab;
	
	/// <summary>
	/// Holds the containers in creation order, row by row, unaffected by the shuffle; ShowHint and
	/// JudgeWin iterate over it.
	/// </summary>
	private List<YaSelectContainer> containerArr = new List<YaSelectContainer> ();
	YaSelectContainer selecting;
	LineRenderer line;
	LineRenderer dottedLine;

	bool gameFinish;

	string EmojiName2Unicode (string emojiName)
	{
		// Encoding.UTF32 yields four bytes per code point, so each group becomes one uppercase hex
		// value, joined by '-'. Example: "AB" gives "41-42".
		var bytes = System.Text.Encoding.UTF32.GetBytes (emojiName);
		var result = "";
		for (int i = 0; i < bytes.Length; i += 4)
		{
			if (i != 0)
			{
				result += "-";
			}

			result += System.BitConverter.ToInt32 (bytes, i).ToString ("x2").ToUpper ();
		}

		return result;
	}
	
	public void SetUp (LineRenderer line, LineRenderer dottedLine, string[,] emojiArr)
	{
		// More than two columns switches the layout to three per constrained line; more than three
		// rows then overrides the spacing.
		if (emojiArr.GetLength(1) > 2) {
			var gridLayout = GetComponent<GridLayoutGroup>();
			gridLayout.constraintCount = 3;
			gridLayout.spacing = new Vector2(165, 200);
		}	
		if (emojiArr.GetLength(0) > 3)
		{
			GetComponent<GridLayoutGroup>().spacing = new Vector2(350, 100);

		}
		// This local grid is used only for shuffling and shadows the field list that is filled
		// below.
		YaSelectContainer[,] containerArr = new YaSelectContainer[emojiArr.GetLength (0), emojiArr.GetLength (1)];
		this.dottedLine = dottedLine;
		this.line = line;

		int length = emojiArr.GetLength (0) * emojiArr.GetLength (1);
		int columnCount = emojiArr.GetLength (1);
		for (int i = 0; i < length; i++)
		{
			// Row-major index: with 3 columns, i = 5 is row 1, column 2, which is an edge because
			// it is the last column. A single column makes every cell an edge.
			string emoji = emojiArr[i / columnCount, i % columnCount];
			YaSelectContainer container = Instantiate (selectContainerPrefab);
			bool isEdge = false;
			if (i % columnCount == 0 || i % columnCount == columnCount - 1)
			{
				isEdge = true;
			}

			container.SetUp (emoji, i / columnCount, i % columnCount, isEdge);
			container.OnPointDownEvent += OnPointerDown;
			container.OnPointEnterEvent += OnPointerEnter;

			this.containerArr.Add (container);

			containerArr [i / columnCount, i % columnCount] = container;
		}

		// The shuffled grid only sets the sibling order, so display positions change while each
		// container keeps the row and column passed to its SetUp.
		YaRandomize.Shuffle2D (containerArr);
		for (int i = 0; i < length; i++)
		{
			containerArr [i / columnCount, i % columnCount].transform.SetParent (transform, false);
		}
	}

	private void Update ()
	{
		if (gameFinish)
		{
			return;
		}

		if (Input.GetMouseButtonUp (0))
		{
			// Releasing the button always clears the rubber-band line, but the selection is
			// dropped only when the press began on the background.
			line.positionCount = 0;
			if (bgDown)
			{
				selecting?.SetSelect (false);
				selecting = null;
				bgDown = false;
			}
		}

		if (selecting != null && line.positionCount == 2)
		{
			// The depth is the negated camera local z, and the converted point becomes the free
			// end of the rubber band so it tracks the pointer.
			Vector3 mousePos = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -Camera.main.transform.localPosition.z));
			line.SetPosition (1, mousePos);
		}
	}

	public void ShowHint ()
	{
		if (gameFinish)
		{
			return;
		}

		// Picks the first container still missing a required link. The hint then goes to the first
		// container in the same source row and an adjacent column, drawn on the single dotted
		// line.
		YaSelectContainer needHint = null;
		foreach (var container in containerArr)
		{
			if (container.isEdge)
			{
				if (container.leftLineStuff != null || container.rightLineStuff != null)
				{
					continue;
				}
			}
			else if (!(container.leftLineStuff == null || container.rightLineStuff == null))
			{
				continue;
			}

			needHint = container;
			break;
		}

		if (needHint == null)
		{
			return;
		}

		foreach (var container in containerArr)
		{
			if (Mathf.Abs (needHint.indexY - container.indexY) == 1 && needHint.indexX == container.indexX)
			{
				SetLineWithTwoContainer (needHint, container, true);
				break;
			}
			
		}
	}

	bool bgDown;

	public void OnBgDown ()
	{
		bgDown = true;
	}
	
	public void OnPointerEnter (YaSelectContainer selectContainer)
	{
		if (gameFinish)
		{
			return;
		}

		// Entering a container counts as a press only while a rubber band is live or the press
		// began on the background, and only while something is selected.
		if (line.positionCount != 2 && !bgDown)
		{
			return;
		}

		if (selecting == null)
		{
			return;
		}

		OnPointerDown (selectContainer);
	}

	void SetLineWithTwoContainer (YaSelectContainer container1, YaSelectContainer container2, bool isDotted = false)
	{
		YaSelectContainer leftContainer, rightContainer;
		// Ordering by column makes the line run from the left container's right anchor to the
		// right container's left anchor.
		if (container1.indexY < container2.indexY)
		{
			leftContainer = container1;
			rightContainer = container2;
		}
		else
		{
			leftContainer = container2;
			rightContainer = container1;
		}

		Vector3 pos1 = Camera.main.ScreenToWorldPoint (new Vector3 (leftContainer.rightPoint.position.x, leftContainer.transform.position.y, -Camera.main.transform.localPosition.z));
		Vector3 pos2 = Camera.main.ScreenToWorldPoint (new Vector3 (rightContainer.leftPoint.position.x, rightContainer.transform.position.y, -Camera.main.transform.localPosition.z));

		if (!isDotted)
		{
			var newLine = Instantiate (line);
			newLine.transform.SetParent (transform);
			newLine.positionCount = 2;
			newLine.SetPositions (new Vector3[] { pos1, pos2 });

			// Existing links on the facing sides are removed first, so each side holds at most one
			// line; both containers then share the new renderer.
			leftContainer.RemoveLine (RemoveLineType.Right);
			rightContainer.RemoveLine (RemoveLineType.Left);

			leftContainer.SetRightLine (rightContainer, newLine);
			rightContainer.SetLeftLine (leftContainer, newLine);
		}
		else
		{
			// The single dotted renderer is reused, so only one hint shows at a time.
			dottedLine.positionCount = 2;
			dottedLine.SetPositions (new Vector3[] { pos1, pos2 });
		}
	}

	public void OnPointerDown (YaSelectContainer selectContainer)
	{
		if (gameFinish)
		{
			return;
		}

		// Pressing the selected edge container again clears all its links and restarts the drag
		// from it.
		if (selecting != null && selecting == selectContainer && selecting.isEdge)
		{
			selecting.RemoveLine (RemoveLineType.All);
			Vector3 pos = Camera.main.ScreenToWorldPoint (new Vector3 (selecting.transform.position.x, selecting.transform.position.y, -Camera.main.transform.localPosition.z));
			line.positionCount = 2;
			line.SetPositions (new Vector3[] { pos, pos });
			return;
		}

		// Adjacency checks columns only; whether the rows match is left to JudgeWin, so wrong
		// links can be drawn.
		if (selecting != null && Mathf.Abs (selecting.indexY - selectContainer.indexY) == 1)
		{
			SetLineWithTwoContainer (selecting, selectContainer);
			// DOKill and the scale reset stop repeated taps from stacking pulses; the yoyo returns
			// the container to scale 1 after 0.3s.
			selectContainer.transform.DOKill ();
			selectContainer.transform.localScale = Vector3.one;
			selectContainer.transform.DOScale (1.1f, 0.15f).SetLoops (2, LoopType.Yoyo);
			selecting.SetSelect (false);
			selecting = null;
			line.positionCount = 0;
			// A middle container still missing a side becomes the new selection so the chain can
			// continue; an edge container or a fully linked one ends the chain.
			if (!selectContainer.isEdge)
			{
				if (selectContainer.leftLineStuff == null || selectContainer.rightLineStuff == null)
				{
					selecting = selectContainer;
					selecting.SetSelect (true);

					line.positionCount = 2;
					Vector3 pos = Camera.main.ScreenToWorldPoint (new Vector3 (selecting.transform.position.x, selecting.transform.position.y, -Camera.main.transform.localPosition.z));
					line.SetPositions (new Vector3[] { pos, pos });
				}
			}

			var result = JudgeWin ();
			// null means the board is still incomplete. Otherwise the board locks and the result
			// is reported.
			if (result != null)
			{
				gameFinish = true;
				if ((bool)result)
				{
					CanvasController.Instance.GameWin ();
				}
				else
				{
					CanvasController.Instance.GameLose ();
				}
			}
		}
		else
		{
			// Otherwise, a new container is selected when none is selected, or when the target is
			// not adjacent and no rubber band is live. A non-adjacent target during a drag is
			// ignored.
			if (selecting == null || (Mathf.Abs (selecting.indexY - selectContainer.indexY) != 1 && line.positionCount != 2))
			{
				selecting?.SetSelect (false);
				selecting = selectContainer;
				selecting.SetSelect (true);
				selecting.transform.DOKill ();
				selecting.transform.localScale = Vector3.one;
				selecting.transform.DOScale (1.1f, 0.15f).SetLoops (2, LoopType.Yoyo);
				line.positionCount = 2;
				Vector3 pos = Camera.main.ScreenToWorldPoint (new Vector3 (selecting.transform.position.x, selecting.transform.position.y, -Camera.main.transform.localPosition.z));
				line.SetPositions (new Vector3[] { pos, pos });
			}
		}
	}

	bool? JudgeWin ()
	{
		//当完成一个的时候就隐藏掉提试信息
		CanvasController.Instance.HideHint ();
		
		foreach (var container in containerArr)
		{
			if (container.isEdge)
			{
				if (container.leftLineStuff != null || container.rightLineStuff != null)
				{
					continue;
				}
			}
			else if (!(container.leftLineStuff == null || container.rightLineStuff == null))
			{
				continue;
			}

			// Any container still missing a required link ends the check with null.
			return null;
		}

		bool result = true;
		foreach (var container in containerArr)
		{
			if (container.leftLineStuff != null)
			{
				if (container.indexX != container.leftLineStuff.Value.otherContainer.indexX)
				{
					result = false;
					// Reading material gives this renderer its own copy, so only the wrong link
					// turns red. The loop checks every container, so all wrong links are marked
					// before the result is returned.
					container.leftLineStuff.Value.line.material.color = Color.red;
				}
			}

			if (container.rightLineStuff != null)
			{
				if (container.indexX != container.rightLineStuff.Value.otherContainer.indexX)
				{
					result = false;
					container.rightLineStuff.Value.line.material.color = Color.red;
				}
			}
		}

		return result;
	}
}

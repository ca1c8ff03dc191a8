/*
 * Drives the level flow of the line-matching puzzle. Start splits one text asset into level blocks
 * and resumes the saved level, and StartLevel builds a board object from a block. The board
 * reports back through the singleton by calling GameWin or GameLose. The win and lose panels are
 * CanvasGroups that coroutines reveal with DOTween tweens, and StartNextLevel hides both before
 * rebuilding. Progress lives in PlayerPrefs under "Level", a 1-based index into the blocks, and
 * "curLevelShow", the number shown in the title.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using PELRINO;

public class CanvasController : YaSingleMono<CanvasController>
{
	public TextAsset levelsAsset;

	public Text levelTitle;
	public GameObject buttonSkip;

	public CanvasGroup gameWinUI;
	public CanvasGroup gameLoseUI;
	public CanvasGroup gameSettingUI;

	public LineRenderer line;
	public LineRenderer dottedLine;
	public LevelStuffLines levelStuffLinesPrefab;

	/// <summary>
	/// One-based: StartLevel reads allLevels[curLevelIndex - 1].
	/// </summary>
	private int curLevelIndex = 1;
	private int maxLevel = 356;
	private GameObject curLevel;
	private float levelStartTime;

	/// <summary>
	/// Never wraps, so the title keeps counting: with 300 blocks, winning the last one loads block
	/// 1 while the title reads 301.
	/// </summary>
	private int curLevelShow;

	private const int showSkipTime = 10;
	private string[] allLevels;

	public Image imageX;
	public CanvasGroup btnRestart;
	public Image winIcon;
	public CanvasGroup buttonNext;
	public ParticleSystem triParticle;
	public ParticleSystem starParticle;


	void Start ()
	{
		TGAEvent.TrackProductNameEvent("emojilines");
		// Blocks are separated by the word "end" or "End". Empty pieces are dropped, so a trailing
		// separator adds no level.
		allLevels = levelsAsset.text.Split(new string[]{ "end", "End" }, System.StringSplitOptions.RemoveEmptyEntries);

		curLevelIndex = PlayerPrefs.GetInt("Level", 1);
		curLevelShow = PlayerPrefs.GetInt("curLevelShow", 1);
		StartLevel(curLevelIndex);
	}

	public void StartLevel (int levelIndex)
	{
		
		HideHint();
		if (curLevel)
		{
			Destroy(curLevel);
		}

		levelTitle.text = "关卡 " + curLevelShow;
		// Rows are split on ASCII or full-width commas, and the column count comes from the first
		// row. Extra cells in later rows are ignored, and a shorter row throws
		// IndexOutOfRangeException. Example: "a,b\nc,d" gives a 2x2 grid.
		string levelCurText = allLevels [levelIndex - 1];
		string[] rows = levelCurText.Split (new char[]{ '\n', '\r' }, System.StringSplitOptions.RemoveEmptyEntries);
		string[,] emojiArr = new string[rows.Length, rows [0].Split (new char[]{ ',', '，' }).Length];
		int rowIndex = 0;
		foreach (string row in rows)
		{
			string[] emojis = row.Split (new char[]{ ',', '，' });
			for (int j = 0; j < emojiArr.GetLength (1); j++)
			{
				emojiArr [rowIndex, j] = emojis [j];
			}
			rowIndex++;
		}
		LevelStuffLines levelStuff = Instantiate(levelStuffLinesPrefab);
		levelStuff.transform.SetParent(transform, false);
		// Sibling index 0 draws the board behind the panels and buttons under this canvas.
		levelStuff.transform.SetSiblingIndex(0);
		levelStuff.SetUp (line, dottedLine, emojiArr);
		curLevel = levelStuff.gameObject;
		
		//释放图片资源
		Resources.UnloadUnusedAssets();
			//gc清除无用的内存
		System.GC.Collect();
	}

	public void StartNextLevel ()
	{
		// The false branches contain no yield, so both panels are hidden before StartLevel runs.
		// After a win, GameWin has already advanced curLevelIndex, so the next level loads; after
		// a loss it has not, so the same level restarts.
		StartCoroutine(ShowGameWin (false));
		StartCoroutine(ShowGameLose (false));
		StartLevel (curLevelIndex);
		SoundController.Instance.PlayBtnSound();
	}

	public void ShowHint ()
	{
		curLevel?.GetComponent<LevelStuffLines> ()?.ShowHint ();
	}

	public void ShowSetting ()
	{
		StartCoroutine (ShowSettingPanel (true));
	}

	public void CloseSetting ()
	{
		StartCoroutine (ShowSettingPanel (false));
	}

	IEnumerator ShowSettingPanel (bool state)
	{
		if (state)
		{
			gameSettingUI.blocksRaycasts = true;
			gameSettingUI.alpha = 1;
			gameSettingUI.transform.localScale = Vector3.zero;
			gameSettingUI.transform.DOScale (1, 0.25f);
		}
		else
		{
			// Raycasts stop at once so the closing panel takes no taps. Alpha drops only after the
			// 0.25s shrink, with 0.35s giving some slack.
			gameSettingUI.blocksRaycasts = false;
			gameSettingUI.transform.localScale = Vector3.one;
			gameSettingUI.transform.DOScale (0, 0.25f);
			yield return new WaitForSeconds (0.35f);
			gameSettingUI.alpha = 0;
		}
	}

	public void HideHint ()
	{
		dottedLine.positionCount = 0;
	}

	public void GameLose ()
	{
		StartCoroutine (ShowGameLose (true));
	}

	IEnumerator ShowGameLose (bool b)
	{
		if (b)
		{
			// The panel blocks input immediately but stays invisible for 0.6s. Then the X grows
			// from 0.3 to full size, and the restart button becomes usable 0.45s later, about
			// 1.05s after the loss.
			gameLoseUI.blocksRaycasts = true;
			btnRestart.alpha = 0;
			btnRestart.blocksRaycasts = false;
			imageX.DOFade (0, 0);
			imageX.transform.localScale = Vector3.one * 0.3f;
			yield return new WaitForSeconds (0.6f);
			gameLoseUI.alpha = 1;
			imageX.DOFade (1, 0);
			imageX.transform.DOScale (1, 0.6f);

			yield return new WaitForSeconds (0.45f);
			btnRestart.alpha = 1;
			btnRestart.blocksRaycasts = true;
		}
		else
		{
			gameLoseUI.alpha = 0;
			gameLoseUI.blocksRaycasts = false;
		}
	}

	public void GameWin ()
	{
		curLevelIndex++;
		// Wraps back to 1 past the last block.
		if (curLevelIndex > allLevels.Length)
		{
			curLevelIndex = 1;
		}

		if (curLevelIndex <= 0)
		{
			curLevelIndex = allLevels.Length;
		}

		// Saved before the win animation, so quitting during it keeps the new level.
		PlayerPrefs.SetInt("Level", curLevelIndex);
		curLevelShow ++;
		PlayerPrefs.SetInt("curLevelShow", curLevelShow);
		buttonSkip.SetActive(false);
		SoundController.Instance.PlayWinSound();
		StartCoroutine(ShowGameWin(true));
	}

	IEnumerator ShowGameWin (bool b)
	{
		if (b)
		{
			// The icon is reset to its hidden start state (doubled in size and transparent) so
			// every win animation starts the same way. After 0.6s it springs to size 1 with
			// OutBack, and the next button fades in 0.45s after that.
			buttonNext.alpha = 0;
			buttonNext.blocksRaycasts = false;
			winIcon.DOFade(0, 0);
			winIcon.transform.DOScale(2, 0);
			gameWinUI.alpha = 1;
			gameWinUI.blocksRaycasts = true;
			starParticle.Play();
			yield return new WaitForSeconds(0.6f);
			triParticle.Play();
			winIcon.transform.DOScale(1, 0.6f).SetEase(Ease.OutBack);
			winIcon.DOFade(1, 0.3f);
			yield return new WaitForSeconds(0.45f);
			buttonNext.DOFade(1, 0.2f);
			buttonNext.blocksRaycasts = true;
		}
		else
		{
			buttonNext.alpha = 0;
			buttonNext.blocksRaycasts = false;
			winIcon.DOFade(0, 0);
			winIcon.transform.DOScale(2, 0);
			gameWinUI.alpha = 0;
			gameWinUI.blocksRaycasts = false;
			triParticle.Stop();
		}
	}

	private void Update ()
	{
		// Pressing D clears every PlayerPrefs key, so the next Start resumes from level 1.
		if (Input.GetKeyDown (KeyCode.D))
		{
			PlayerPrefs.DeleteAll ();
		}
	}

	public void OpenPrivate ()
	{
		// Opens the privacy notice page in the system browser.
		Application.OpenURL ("http://files.example/growth/lucky/lucky-privacy-notice.html");
	}
}

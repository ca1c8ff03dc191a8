/*
 * Lets the player draw a stroke with the pointer and checks it against the level. A press adds the
 * first point at the pointer's world position. Each frame while held, Update adds points spaced
 * paintDis apart along the pointer's path into drawPoints and the LineRenderer. Release wraps the
 * stroke in a polygon collider, asks levelStuff to judge a win, and clears all stroke state.
 * lastPaintPos, lastPos and deltaDisSum carry progress between frames.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class PaintPanel : YaSingleMono<PaintPanel>, IPointerDownHandler, IPointerUpHandler
{
    public LevelStuff levelStuff;
    public float paintDis = 0.2f;
    public LineRenderer line;
    /// <summary>
    /// Stroke points in world space, mirrored into the LineRenderer by PaintOnePoint and cleared on
    /// release.
    /// </summary>
    public List<Vector3> drawPoints = new List<Vector3>();
    private Vector3? lastPaintPos = null;

    private PolygonCollider2D polygonCollider;
    private float colliderWidth;
    private bool PointerDowning = false;
    /// <summary>
    /// Distance moved since the last painted point, carried over between frames so spacing stays
    /// even when each frame moves less than paintDis.
    /// </summary>
    private float deltaDisSum = 0;

    protected override void Awake()
    {
        base.Awake();
        polygonCollider = line.GetComponent<PolygonCollider2D>();
        Application.targetFrameRate = 60;
    }

    List<Vector2> pointList2 = new List<Vector2>();
    /// <summary>
    /// Builds a closed outline around the stroke: each segment's perpendicular is offset by half
    /// the line width, lower points are prepended and upper points appended. For points (0,0),(1,0)
    /// and width 0.2, the path is (1,-0.1),(0,-0.1),(0,0.1),(1,0.1). Fewer than two points give an
    /// empty path.
    /// </summary>
    private List<Vector2> GetColliderPath(List<Vector3> pointList3)
    {
        colliderWidth = line.startWidth;
        pointList2.Clear();
        for (int i = 0; i < pointList3.Count; i++)
        {
            pointList2.Add(pointList3[i]);
        }
        List<Vector2> path = new List<Vector2>();
        for (int i = 1; i < pointList2.Count; i++)
        {
            Vector3 offset = Vector3.Cross(pointList2[i - 1] - pointList2[i], Vector3.forward);

            Vector2 offsetToFirst = offset.normalized;
            Vector2 upperLeft = pointList2[i - 1] + 0.5f * colliderWidth * offsetToFirst;
            Vector2 lowerLeft = pointList2[i - 1] - 0.5f * colliderWidth * offsetToFirst;

            path.Insert(0, lowerLeft);
            path.Add(upperLeft);

            if (i == pointList2.Count - 1)
            {
                upperLeft = pointList2[i] + 0.5f * colliderWidth * offsetToFirst;
                lowerLeft = pointList2[i] - 0.5f * colliderWidth * offsetToFirst;
                path.Insert(0, lowerLeft);
                path.Add(upperLeft);
            }
        }
        return path;
    }

    void CreateColliderLine()
    {
        List<Vector2> path = GetColliderPath(drawPoints);
        polygonCollider.SetPath(0, path.ToArray());
    }

    void PaintOnePoint(Vector3 curPaintPos)
    {
        drawPoints.Add(curPaintPos);

        line.positionCount = drawPoints.Count;
        line.SetPositions(drawPoints.ToArray());
        lastPaintPos = curPaintPos;
        lastPos = curPaintPos;
    }

    /// <summary>
    /// Steps from lastPaintPos toward curPaintPos exactly paintDis at a time and returns the
    /// leftover distance. Returns null if no stroke has started.
    /// </summary>
    private float? PaintPoints(Vector3 curPaintPos)
    {
        if (!lastPaintPos.HasValue)
        {
            Debug.LogWarning("no lastPaintPos");
            return null;
        }
        while (Vector3.Distance(lastPaintPos.Value, curPaintPos) > paintDis)
        {
            Vector3 paintPoint = Vector3.Lerp(lastPaintPos.Value, curPaintPos, paintDis / Vector3.Distance(lastPaintPos.Value, curPaintPos));

            PaintOnePoint(paintPoint);
        }
        return Vector3.Distance(lastPaintPos.Value, curPaintPos);
    }

    #region implement interface
    public void OnPointerDown(PointerEventData eventData)
    {
        PointerDowning = true;
        Vector3 curPaintPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -Camera.main.transform.localPosition.z));

        PaintOnePoint(curPaintPos);
        deltaDisSum = 0;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        //生成 polygonCollider 便于检测
        CreateColliderLine();

        // isWin is null when levelStuff is unassigned, which falls through to the wrong sound.
        var isWin = levelStuff?.JudgeWin();
        if (isWin is true)
        {
            CanvasController.Instance.GameWin();
        }
        else
        {
            SoundController.Instance.PlayWrongSound();
        }

        //reset
        PointerDowning = false;
        lastPaintPos = null;
        lastPos = null;
        deltaDisSum = 0;
        drawPoints.Clear();
        line.positionCount = 0;
    }



    /// <summary>
    /// Pointer position from the previous frame, as opposed to lastPaintPos, the last point
    /// actually added.
    /// </summary>
    Vector3? lastPos = null;
    // Update is called once per frame
    void Update()
    {
        if (PointerDowning)
        {
            Vector3 curPaintPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -Camera.main.transform.localPosition.z));

            if (lastPaintPos.HasValue && lastPos.HasValue)
            {
                float deltaDis = Vector3.Distance(curPaintPos, lastPos.Value);
                deltaDisSum += deltaDis;
                if (deltaDisSum > paintDis)
                {
                    // With paintDis 0.2, a carry of 0.1 and a move of 0.15, the sum is 0.25 and
                    // becomes 0.05. leftDis is 0.1, so the point lands 0.1/0.15 of the way from
                    // lastPos, where the total reaches 0.2.
                    deltaDisSum -= paintDis;

                    var leftDis = deltaDis - deltaDisSum;
                    Vector3 paintPoint = Vector3.Lerp(lastPos.Value, curPaintPos, leftDis / deltaDis);
                    PaintOnePoint(paintPoint);

                    // A long frame move gets filled in by PaintPoints, and its leftover replaces
                    // the carried sum.
                    if (deltaDis > paintDis)
                    {
                        var res = PaintPoints(curPaintPos);
                        if (res.HasValue)
                        {
                            this.deltaDisSum = res.Value;
                        }

                    }
                }


                lastPos = curPaintPos;
            }
        }
    }

    private void OnDisable()
    {
        // Clearing lastPaintPos stops Update from painting and makes PaintPoints return null until
        // the next press.
        lastPaintPos = null;
    }
    #endregion
}

/*
 * Moves a ladder up and down between its start height and 2.3 units above it, pausing while the
 * hero climbs. On the first Update it snaps the ladder 3 units inside the right or left wall. Each
 * frame it then steps the ladder by 1.4 units per second and reverses it at either limit. Every
 * 0.15 seconds it refreshes heroOnLadder from the hero's climbStarted flag, so the ladder can keep
 * moving for up to that long after a climb starts.
 */
using System;
using UnityEngine;

[Serializable]
public class moving_ladder_scr : MonoBehaviour
{
    [HideInInspector]
    public float cachedDeltaTime;

    [HideInInspector]
    public Transform lifelineLadder;

    [HideInInspector]
    public Transform rightWall;

    [HideInInspector]
    public Transform leftWall;

    [HideInInspector]
    public bool startPosCalculated;

    [HideInInspector]
    public float xStartPos;

    [HideInInspector]
    public float yStartPos;

    [HideInInspector]
    public float movementRange;

    [HideInInspector]
    public float currentYPos;

    [HideInInspector]
    public float minYPos;

    [HideInInspector]
    public float maxYPos;

    /// <summary>
    /// Right takes priority if both are set; with neither, the start position is never computed,
    /// the direction flags stay false and the ladder does not move.
    /// </summary>
    public bool isRightLadder;

    public bool isLeftLadder;

    [HideInInspector]
    public bool moveLadderUp;

    [HideInInspector]
    public bool moveLadderDown;

    [HideInInspector]
    public float rateOfMovement;

    [HideInInspector]
    public bool heroOnLadder;

    [HideInInspector]
    public hero_lucas_scr heroControls;

    [HideInInspector]
    public bool performIntervalUpdates;

    [HideInInspector]
    public float interval;

    [HideInInspector]
    public float intervalTimer;

    public void Start()
    {
        this.rightWall = GameObject.Find("right_wall").GetComponent<Transform>();
        this.leftWall = GameObject.Find("left_wall").GetComponent<Transform>();
        this.lifelineLadder = this.gameObject.GetComponent<Transform>();
        this.movementRange = 2.3f;
        this.rateOfMovement = 1.4f;
        this.heroControls = GameObject.Find("hero_lucas").GetComponent<hero_lucas_scr>();
        this.interval = 0.15f;
        this.intervalTimer = 0f;
    }

    public void Update()
    {
        // intervalTimer has to pass 0.15 strictly, and the flag stays true for only that one
        // frame.
        this.cachedDeltaTime = Time.deltaTime;
        this.intervalTimer += this.cachedDeltaTime;
        if (this.intervalTimer > this.interval)
        {
            this.performIntervalUpdates = true;
            this.intervalTimer = 0f;
        }
        else
        {
            this.performIntervalUpdates = false;
        }
        if (this.performIntervalUpdates)
        {
            if (this.heroControls.climbStarted)
            {
                this.heroOnLadder = true;
            }
            else
            {
                this.heroOnLadder = false;
            }
        }
        // Runs on the first frame and takes the limits from the ladder's y at that moment: at y =
        // 1.0 the ladder travels between 1.0 and 3.3.
        if (!this.startPosCalculated)
        {
            if (this.isRightLadder)
            {
                this.xStartPos = this.rightWall.position.x - 3f;
                this.yStartPos = this.lifelineLadder.position.y;
                this.minYPos = this.yStartPos;
                this.maxYPos = this.yStartPos + this.movementRange;
                Vector3 position = this.lifelineLadder.position;
                position.x = this.xStartPos;
                this.lifelineLadder.position = position;
                this.startPosCalculated = true;
                this.moveLadderUp = true;
            }
            else if (this.isLeftLadder)
            {
                this.xStartPos = this.leftWall.position.x + 3f;
                this.yStartPos = this.lifelineLadder.position.y;
                this.minYPos = this.yStartPos;
                this.maxYPos = this.yStartPos + this.movementRange;
                Vector3 position = this.lifelineLadder.position;
                position.x = this.xStartPos;
                this.lifelineLadder.position = position;
                this.startPosCalculated = true;
                this.moveLadderUp = true;
            }
        }
        // While the hero is on the ladder it holds still but keeps its direction flags, so it
        // resumes in the same direction.
        if (!this.heroOnLadder)
        {
            if (this.moveLadderUp)
            {
                // currentYPos is last frame's y (0 before the first frame), so the ladder can
                // overshoot a limit by one step before turning; at 60 fps a step is 1.4 / 60,
                // about 0.023 units, and a full 2.3 unit pass takes about 1.6 s.
                if (this.currentYPos < this.maxYPos)
                {
                    Vector3 position = this.lifelineLadder.position;
                    position.y = this.lifelineLadder.position.y + this.rateOfMovement * this.cachedDeltaTime;
                    this.lifelineLadder.position = position;
                }
                else
                {
                    this.moveLadderDown = true;
                    this.moveLadderUp = false;
                }
            }
            else if (this.moveLadderDown)
            {
                if (this.currentYPos > this.minYPos)
                {
                    Vector3 position = this.lifelineLadder.position;
                    position.y = this.lifelineLadder.position.y - this.rateOfMovement * this.cachedDeltaTime;
                    this.lifelineLadder.position = position;
                }
                else
                {
                    this.moveLadderUp = true;
                    this.moveLadderDown = false;
                }
            }
        }
        // Recorded after moving so that the next frame's limit checks see this frame's result.
        this.currentYPos = this.lifelineLadder.position.y;
    }
}

/*
 * Drives one play-through of a rhythm chart on a guitar or drum neck. While the SongPlayer is
 * playing, each frame scrolls the neck texture, spawns note objects through NodeManager about ten
 * beats ahead, moves them toward the player and judges them against KeyboardControl's button
 * state. Results go out through the static sendScore event, and hit hold notes are handed to a
 * coroutine that shrinks their trail while the button stays down. NodeObjects is indexed in
 * parallel with Player.Song.Nodes, and null marks a slot that is not yet spawned or already
 * removed. GenerateGuitarObject must run before StartPlaying so node prefabs exist; PlayAgain
 * chains ClearData, InitData and both in that order.
 */
using UnityEngine;
using System;
using System.Collections;

public class GuitarGamePlay : MonoBehaviour {

    #region event 

    /// <summary>
    /// Carries a score amount and the note's track: 5, 3 or 1 times Multiplier for hits, 0 for a
    /// miss, and -1 or -2 from hold-note tracking.
    /// </summary>
    public static event Action<float,int> sendScore;
    public static event Action SongFinish;
    #endregion

    #region private attribution

    /// <summary>
    /// Stays at 1 in this class, so hit scores come out as 5, 3 and 1.
    /// </summary>
    private float Multiplier = 1f;
    private NodeManager mNodeManger;
    private GameObject[] NodeObjects;
    private SongPlayer Player;
    private KeyboardControl mKeyboardControl;
    #endregion

    #region public attribution
    public GameObject GuitarNeckObject;
    public GameObject GuitarPanel;
    /// <summary>
    /// One flag per track so a single button press judges at most one note on that track per frame;
    /// it has five slots, while KeyboardControl reports four tracks.
    /// </summary>
    private bool[] HasHitNodeOnStringIndexThisFrame;
    private GameObject buttonObj;
    private DanceType targetDanceType;
    #endregion


    void Start() {
        InitData();
    }
    /// <summary>
    /// Looks up collaborators and allocates the per-frame hit flags. PlayAgain calls it again
    /// because ClearData sets Player, mKeyboardControl and the flags to null. Requires a scene
    /// object named "Guitar" that carries KeyboardControl.
    /// </summary>
    public void InitData()
    {
        mKeyboardControl = GameObject.Find("Guitar").GetComponent<KeyboardControl>();
        Player = this.GetComponent<SongPlayer>();
        Player.SmoothAudioTime = 0;
        mNodeManger = this.GetComponent<NodeManager>();
        HasHitNodeOnStringIndexThisFrame = new bool[5];
	
    }

    void Update()
    {
        if (Player!=null && Player.IsPlaying()) {
            // Flags are cleared before UpdateNodes, so each frame starts with every track free to
            // register one hit.
            ResetHasHitNodeOnStringIndexArray ();
            UpdateNeckTextureOffset ();
            UpdateNodes ();
        }
    }

    /// <summary>
    /// Allocates one slot per chart note, all null until UpdateNodePosition spawns them;
    /// Player.Song is only available after SetSong. Background audio is rewound to 0 after Play so
    /// each run starts from the top.
    /// </summary>
    public void StartPlaying(DanceType danceType,RockType rockType)
    {
        Player.SetSong(danceType,rockType);
        NodeObjects = new GameObject[Player.Song.Nodes.Count];

        Player.Play();
        Player.bgAudioScource.time = 0;

    }


    public void PauseGame()
    {
        // Does nothing before InitData has run or after ClearData has released the player.
        if(Player == null)

        {
            return;
        }
        if (Player.IsPlaying())
        {
            Player.Pause();
        }
      
    }
    public void ResumeGame()
    {
        if (Player == null)
        {
            return;
        }

       Player.Play();
    }


    /// <summary>
    /// Order matters: ClearData stops coroutines and destroys old nodes and the button rig,
    /// InitData reacquires the references ClearData nulled, and GenerateGuitarObject loads prefabs
    /// before StartPlaying can spawn notes.
    /// </summary>
    public void PlayAgain(DanceType danceType,RockType rockType) {

        ClearData();
        InitData();
        mKeyboardControl.InitDta();
        GenerateGuitarObject(danceType);
        StartPlaying(danceType, rockType);
     
    
    }

    /// <summary>
    /// 生成吉他或则鼓
    /// </summary>
    /// <param name="danceType">根据不同传Dance type</param>
    public void GenerateGuitarObject(DanceType danceType)
    {
        // Four prefab slots, one per track. The loop below loads names ending 1 to 4 into slots 0
        // to 3, so a note on track 0 uses "GuitarNode1" or "DrumNode1".
        mNodeManger.NodePrefab = new GameObject[4];
        targetDanceType = danceType;
        string nodePrefabName;
        if (danceType == DanceType.Drums) {
            buttonObj = Instantiate(Resources.Load("DrumsGameObject")) as GameObject;
            nodePrefabName = "DrumNode";
        }
        else
        {
            buttonObj = Instantiate(Resources.Load("GuitarGameObject")) as GameObject;
            nodePrefabName = "GuitarNode";
        }
        for (int i = 1; i <= mNodeManger.NodePrefab.Length; i++)
        {
            mNodeManger.NodePrefab[i - 1] =  Resources.Load(nodePrefabName + i) as GameObject;
        }
        // The rig is parented under the neck and its local transform reset, so it sits at a fixed
        // height on the neck whatever the prefab's own transform is.
        buttonObj.transform.SetParent(GuitarNeckObject.transform);
        buttonObj.transform.localPosition = new Vector3(0, 0.0062f, 0);
        buttonObj.transform.localScale = Vector3.one;
        buttonObj.transform.localEulerAngles = Vector3.zero;

    }

    /// <summary>
    /// Per-frame pass over the chart notes: position first, then hit judgement, then miss
    /// judgement.
    /// </summary>
    private void UpdateNodes()
    {
       

        for (int i = 0; i < Player.Song.Nodes.Count; i++)
        {
            UpdateNodePosition(i);
            // After UpdateNodePosition, a note is still uninitialised only if it lies more than
            // ten beats ahead. The loop stops there, so notes after it are not looked at this
            // frame.
            if (!Player.Song.Nodes[i].IsInit)
                return;
            // Null means the note was already destroyed after a hit, a miss or scrolling off.
            if (NodeObjects[i] == null)
                continue;
            if (IsNodeHit(i))
            {
              
                // isValueUse makes each note count toward hitValueSum once. It also stops
                // UpdateNodePosition from removing a hold note that is being held.
                if (!Player.Song.Nodes[i].isValueUse)
                {
                    // Values of hit notes sharing the same Time add up, and a hit at a new Time
                    // restarts the sum with that note's Value. For example, two notes at 12.0 s
                    // with Value 2 each reach 4.
                    if (Player.Song.Nodes[i].Time == hitValueTime) {
                        hitValueSum += Player.Song.Nodes[i].Value;
                        hitValueTime = Player.Song.Nodes[i].Time;
                        Player.Song.Nodes[i].isValueUse = true;
                    }
                    else
                    {
                        hitValueSum = Player.Song.Nodes[i].Value;
                        hitValueTime = Player.Song.Nodes[i].Time;
                        Player.Song.Nodes[i].isValueUse = true;
                    }
                }
                // Once the sum reaches 4 and the guitar track is silent, that track starts and the
                // sum restarts from 0.
                if (hitValueSum>=4&& !Player.IsGuitarIsPlay()) {
                    hitValueSum = 0;
                    Player.StartGuitarAudio();
                }
                // The zones nest, perfect inside cool inside the hit zone, so the checks run from
                // narrowest to widest. Any note that passed IsNodeHit but neither narrower zone
                // earns the base score.
                if (IsInPerfectZone(NodeObjects[i]))
                {
                    sendScore( 5 * Multiplier, Player.Song.Nodes[i].Track);
                }
                else if (IsInCoolZone(NodeObjects[i]))
                {
                    sendScore( 3 * Multiplier, Player.Song.Nodes[i].Track);
                }
                else
                {
                    sendScore( 1 * Multiplier, Player.Song.Nodes[i].Track);
                }
                // Hold notes stay alive for TrailHitRoutine. StartCoroutine runs that routine up
                // to its first yield right away, which hides "on" this frame so the miss check
                // below skips the note.
                if (Player.Song.Nodes[i].Duration > 0f)
                {
                    StartTrailHitRoutineForNode(i);
                }
                else
                {

                    // Tap notes are destroyed at once, and the track's button shows a flame.
                    this.HideNode(i);
                    StartCoroutine (this.ShowFireParticles (i));
                }
               
    
            }

       

            // A note is missed once it passes z 1, just below the hit zone, with "on" still
            // visible. Hiding "on" and "under" makes the miss fire only once for hold notes that
            // are kept.
            if (NodeObjects[i] != null && WasNodeMissed(i))
            {

                if(Player.IsGuitarIsPlay())
                {
                    Player.PauseGuitarAudio();
                }

                NodeObjects[i].transform.Find("on").GetComponent<MeshRenderer>().enabled = false;
                NodeObjects[i].transform.Find("under").GetComponent<MeshRenderer>().enabled = false;
     
                // Missed hold notes stay, so their trail keeps scrolling until UpdateNodePosition
                // removes them past z -3.
                if (Player.Song.Nodes[i].Duration <= 0f)
                {
                    this.HideNode(i);
                }

              
                if (sendScore != null) sendScore( 0, Player.Song.Nodes[i].Track);
               
            }
        }

     
    }

    private bool PressError(int index)
    {
        
        Node note = Player.Song.Nodes[index];

        if (HasHitNodeOnStringIndexThisFrame[note.Track])
        {
            return false;
        }

        if (!NodeObjects[index].transform.Find("on").GetComponent<MeshRenderer>().enabled)
        {
            return false;
        }
        if (mKeyboardControl.WasButtonJustPressed(note.Track) && !IsInHitZone(NodeObjects[index]))
        {
            HasHitNodeOnStringIndexThisFrame[note.Track] = true;
            return true;
        }

        return false;
    }

    /// <summary>
    /// hitValueTime and hitValueSum hold the Time of the last counted hit and the running Value
    /// total for that Time; UpdateNodes reads and updates both.
    /// </summary>
    private float hitValueTime = 0;
    private float tempTime=0;
    private float hitValueSum = 0;
    private float tempValue = 0;
    private float tempVlaue2 = 0;
    private float temp = 0;
    /// <summary>
    /// True when the note has reached local z 1 or less while its "on" mesh still shows, meaning it
    /// was never hit.
    /// </summary>
    private bool WasNodeMissed(int index)
    {
        if (NodeObjects[index].transform.localPosition.z > 1)
        {
            return false;
        }
        if (!NodeObjects[index].transform.Find("on").GetComponent<MeshRenderer>().enabled)
        {
            return false;
        }
        return true;
    }



    /// <summary>
    /// A hit needs all four checks to pass: the track's button went down this frame, no other note
    /// on that track already took this press, the note's "on" mesh is visible, and the note lies
    /// inside the hit zone. The first matching note in chart order claims the press.
    /// </summary>
    public bool IsNodeHit(int index)
    {

        Node note = Player.Song.Nodes[index];
        if (!mKeyboardControl.WasButtonJustPressed(note.Track))
        {
            return false;
        }

        if (HasHitNodeOnStringIndexThisFrame[note.Track])
        {
            return false;
        }

        if (!NodeObjects[index].transform.Find("on").GetComponent<MeshRenderer>().enabled)
        {
            return false;
        }

        if (IsInHitZone(NodeObjects[index]))
        {
            HasHitNodeOnStringIndexThisFrame[note.Track] = true;
            return true;
        }
      
        return false;
    }

    private void ResetHasHitNodeOnStringIndexArray()
    {
        for (int i = 0; i < 5; i++)
        {
            HasHitNodeOnStringIndexThisFrame[i] = false;
        }
    }

    private void UpdateNodePosition(int index)
    {
        Node note = Player.Song.Nodes[index];
        // Spawns the note once it is within ten beats of the current time. CreateNode starts the
        // tail particles, so they are stopped here and restarted once the note comes within z 2.5.
        if (note.Time < Player.GetCurrentTime() + MyMath.BeatsToSeconds(10f, Player.Song.BeatsPerMinute))
        {
            if (!note.IsInit)
            {
                NodeObjects[index] = mNodeManger.CreateNode(note, Player.Song.BeatsPerMinute);

                ParticleSystem[] tailParticles = NodeObjects [index].transform.Find ("tail").GetComponentsInChildren<ParticleSystem> ();
                foreach (ParticleSystem child in tailParticles) {
                    if (child.isPlaying) {
                        child.Stop ();
                    }
                }
                note.IsInit = true;


            }

            if(	 NodeObjects[index] == null )
            {
                return;
            }

            // Maps time to neck depth: 6 beats cover half the neck length (5 units), and z reaches
            // 0 half a beat before the note's Time. At 120 bpm, a note at 10 s with the clock at 7
            // s gives (10 - 7 - 0.25) / 3 × 5 ≈ 4.58. The guitar hit zone (z about 1.07 to 1.59)
            // falls roughly 1.8 to 2.4 beats before Time.
            float z = ((note.Time - Player.GetCurrentTime() - MyMath.BeatsToSeconds(0.5f, Player.Song.BeatsPerMinute)) / MyMath.BeatsToSeconds(6f, Player.Song.BeatsPerMinute));
            Vector3 nodePosition = NodeObjects[index].transform.localPosition;
            nodePosition.z = z * GetGuitarNeckLength() / 2f;
            NodeObjects[index].transform.localPosition = nodePosition;

            if (NodeObjects.Length<=0) {
                return;
            }

            GameObject pressLabel=null;
          
            // One-time hint: the first hold note to reach the hit zone while the flag is set moves
            // the "Press_Hold" label over its track and plays it. Clearing the flag and storing 0
            // in PlayerPrefs keeps the hint from showing again. Tracks other than 0 to 3 leave the
            // label where it was.
            if (IsInHitZone(NodeObjects[index]) && GameData.SharedData.isFirstShowDancePressLabel && note.Duration > 0f)
            {
                GameData.SharedData.isFirstShowDancePressLabel = false;
                PlayerPrefs.SetInt("isFirstShowDancePressLabel", 0);
                pressLabel = GameObject.Find("Press_Hold");


                if (note.Track == 0) {
                    pressLabel.transform.localPosition = new Vector3(-292.2f, -356.78f, 0);
                }
                else if (note.Track == 1) {
                    pressLabel.transform.localPosition = new Vector3(-100.5f, -356.78f, 0);
                }
                else if (note.Track == 2) {
                    pressLabel.transform.localPosition = new Vector3(90.5f, -356.78f, 0);
                }
                else if (note.Track == 3) {
                    pressLabel.transform.localPosition = new Vector3(292.3f, -356.78f, 0);
                }

                Debug.LogWarning("sssssssss " + targetDanceType);
                // For the guitar, the hint animation plays at half speed.
                pressLabel.GetComponent<Animation>()["Dance_Press_Hold"].speed = (targetDanceType == DanceType.Guitar) ? 0.5f : 1;
                pressLabel.GetComponent<Animation>().Play();
            }
            else if (NodeObjects[index].transform.localPosition.z < 2.6 && GameData.SharedData.isFirstShowDanceNormalPressLable && note.Duration == 0f)
            {
                GameData.SharedData.isFirstShowDanceNormalPressLable = false;
                PlayerPrefs.SetInt("isFirstShowDanceNormalPressLable", 0);
                pressLabel = GameObject.Find("Press");

                if (note.Track == 0)
                {
                    pressLabel.transform.localPosition = new Vector3(-292.2f, -356.78f, 0);
                }
                else if (note.Track == 1)
                {
                    pressLabel.transform.localPosition = new Vector3(-100.5f, -356.78f, 0);
                }
                else if (note.Track == 2)
                {
                    pressLabel.transform.localPosition = new Vector3(90.5f, -356.78f, 0);
                }
                else if (note.Track == 3)
                {
                    pressLabel.transform.localPosition = new Vector3(292.3f, -356.78f, 0);
                }
                pressLabel.GetComponent<Animation>().Play();
            }


            // Notes more than 3 units past the zero line are removed, unless a hit hold note is
            // still held, which TrailHitRoutine removes itself. The null check after this is
            // needed because HideNode clears the slot.
            if (NodeObjects[index].transform.localPosition.z < -3f && !note.isValueUse)
            {
                this.HideNode(index);
            }
            
            if (NodeObjects[index] == null)
            {
                return;
            }

            // From z 2 downward, the "under" mesh tint is forced to full alpha.
            if (NodeObjects[index].transform.localPosition.z <= 2)
            {

                if (NodeObjects[index].transform.Find("under").GetComponent<MeshRenderer>().gameObject.GetComponent<Renderer>().material.GetColor("_TintColor").a < 1)
                    NodeObjects[index].transform.Find("under").GetComponent<MeshRenderer>().gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", new Vector4(0.5f, 0.5f, 0.5f, 1));
            }

            // Tail particles start once the note is within z 2.5.
            if (NodeObjects[index].transform.localPosition.z < 2.5f)
            {
             
                ParticleSystem[] tailParticles = NodeObjects[index].transform.Find("tail").GetComponentsInChildren<ParticleSystem>();

                foreach (ParticleSystem child in tailParticles)
                {
                    if (!child.isPlaying)
                    {
                        child.Play();
                    }
                }
            }


            // Between z 2 and 3, the "on" mesh and the trail snap to full alpha. The else branch
            // adds 0.01 alpha only when z is exactly 3.
            if (NodeObjects[index].transform.localPosition.z >= 2)
            {
                float onAlpha = NodeObjects[index].transform.Find("on").GetComponent<MeshRenderer>().gameObject.GetComponent<Renderer>().material.GetColor("_Color").a;
                if (NodeObjects[index].transform.localPosition.z < 3 && onAlpha < 1)
                {
                    NodeObjects[index].transform.Find("on").GetComponent<MeshRenderer>().gameObject.GetComponent<Renderer>().material.SetColor("_Color", new Vector4(0.5f, 0.5f, 0.5f, 1));
                    NodeObjects[index].transform.Find("Trail").gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", new Vector4(1, 1, 1, 1));
                }
                else if (onAlpha < 1)
                {
                    if (NodeObjects[index].transform.localPosition.z <= 3)
                    {
                        NodeObjects[index].transform.Find("on").GetComponent<MeshRenderer>().gameObject.GetComponent<Renderer>().material.SetColor("_Color", new Vector4(0.5f, 0.5f, 0.5f, onAlpha + 0.01f));
                        if (NodeObjects[index].transform.Find("Trail").GetComponent<MeshRenderer>().enabled)
                        {
                            NodeObjects[index].transform.Find("Trail").gameObject.GetComponent<Renderer>().material.SetColor("_TintColor", new Vector4(1, 1, 1, onAlpha + 0.01f));
                        }
                    }
                }
            }
         
        }

    }


    /// <summary>
    /// A fixed length, so UpdateNodePosition scales normalised depth by 5.
    /// </summary>
    private float GetGuitarNeckLength()
    {

        return 10f;
    }



    /// <summary>
    /// Both bounds are exclusive and are compared against the note's local z. The drum window is
    /// slightly wider at both ends than the guitar one.
    /// </summary>
    private bool IsInHitZone(GameObject node)
    {
       float startPosition=0;
       float endPosition=0;
       if (Player.Song.danceType == DanceType.Drums) {
          startPosition=1.050f;
          endPosition = 1.616f;

       } else {
          startPosition=1.068f;
          endPosition = 1.586f;


       }
      

        return node.transform.localPosition.z < endPosition && node.transform.localPosition.z > startPosition;
    }
    /// <summary>
    /// The narrowest window for both instrument types; it lies inside the cool zone, which lies
    /// inside the hit zone.
    /// </summary>
    private bool IsInPerfectZone(GameObject node)
    {


        float startPosition = 0;
        float endPosition = 0;

        if (Player.Song.danceType == DanceType.Drums)
        {
            startPosition = 1.223F;
            endPosition = 1.305F;

        }
        else
        {
            startPosition = 1.205f;
            endPosition = 1.371f;


        }

        return node.transform.localPosition.z < endPosition && node.transform.localPosition.z > startPosition;
    }

    private bool IsInCoolZone(GameObject node)
    {
        float startPosition = 0;
        float endPosition = 0;

        if (Player.Song.danceType == DanceType.Drums)
        {
            startPosition = 1.15F;
            endPosition = 1.435F;

        }
        else
        {
            startPosition = 1.134f;
            endPosition = 1.457f;


        }
        return node.transform.localPosition.z < endPosition && node.transform.localPosition.z > startPosition;
    }

    /// <summary>
    /// Relies on KeyboardControl having cached its buttons, which happens on the first button
    /// change. A hit always follows a press, so the cache exists by now.
    /// </summary>
    protected IEnumerator ShowFireParticles(int i)
    {

        int track = Player.Song.Nodes[i].Track;

        mKeyboardControl.GetStringButton(track).transform.Find("flame").GetComponent<ParticleSystem>().Play();
		
		yield return null;
	}

    /// <summary>
    /// Simplifies to offset y = beat - 6.5, so the texture moves one unit per beat in step with the
    /// notes; beat 0.5 gives -6.
    /// </summary>
    private void UpdateNeckTextureOffset()
    {


        var textureOffset = GuitarNeckObject.GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
        textureOffset.y = -(1f - (Player.GetCurrentBeat() - 0.5f) / 6f) * 6f;
        GuitarNeckObject.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", textureOffset);

    }


    /// <summary>
    /// Stops the note's tail particles before the hold routine takes over.
    /// </summary>
    private void StartTrailHitRoutineForNode(int index)
    {
        GameObject trail = NodeObjects[index].transform.Find("Trail").gameObject;


        ParticleSystem[] tailParticles = NodeObjects[index].transform.Find("tail").GetComponentsInChildren<ParticleSystem>();

        foreach (ParticleSystem child in tailParticles) 
			{
			child.Stop();

        }
        StartCoroutine (TrailHitRoutine(index,trail));
    }

    /// <summary>
    /// Follows a hit hold note while its button stays down: it shrinks the trail, reports progress
    /// through sendScore and finally destroys the note.
    /// </summary>
    private IEnumerator TrailHitRoutine(int nodeIndex,GameObject trail) {

        Node node = Player.Song.Nodes[nodeIndex];
     
        ParticleSystem[] flameParticles =  mKeyboardControl.GetStringButton(node.Track).transform.Find("flame_hold").GetComponentsInChildren<ParticleSystem>();

        // The shrink is computed from this starting scale each frame rather than compounded.
        Vector3 trailScale = trail.transform.localScale;
        Vector3 trailPosition = trail.transform.localPosition;

        foreach (ParticleSystem tPar in flameParticles)
        {
            tPar.Play();
        }
        int levelCount = 0;
        // progressLevel is the next threshold: 0.1, 0.3, 0.5, 0.7, 0.9. After five steps it is
        // 1.1, which progress (clamped to 1) cannot pass, so at most five -1 events go out.
        float progressLevel = 0.1f;
        // The hold lasts while the button is down and the current beat plus 2 has not passed the
        // note's end beat. The 2-beat offset matches the hit zone lying about two beats before a
        // note's Time.
        while (mKeyboardControl.IsButtonPressed(node.Track) && Player.GetCurrentBeat() + 2 <= MyMath.SecondsToBeats(node.Time + node.Duration, Player.Song.BeatsPerMinute))
        {

            if (NodeObjects[nodeIndex].transform.Find("on").GetComponent<MeshRenderer>().enabled)
            {
                NodeObjects[nodeIndex].transform.Find("on").GetComponent<MeshRenderer>().enabled = false;
                NodeObjects[nodeIndex].transform.Find("under").GetComponent<MeshRenderer>().enabled = false;
            }
            

            // Fraction of the hold elapsed, in beats, with the same 2-beat offset. For example,
            // Time 10 s and Duration 2 s at 120 bpm give start beat 20 and a length of 4; at beat
            // 19, progress is (2 + 19 - 20) / 4 = 0.25.
            float progress = Mathf.Clamp01((2 + Player.GetCurrentBeat() - MyMath.SecondsToBeats(node.Time, Player.Song.BeatsPerMinute)) / MyMath.SecondsToBeats(node.Duration,Player.Song.BeatsPerMinute));

            // The 1.06 factor empties the trail at progress of about 0.943, which ends the loop
            // below before progress reaches 1.
            trail.transform.localScale =new Vector3(trailScale.x,trailScale.y*(1-progress*1.06f),trailScale.z);

            if (trail.transform.localScale.y <= 0)
            {
                break;
            }

            int buttonNumber = node.Track + 1;

           
         
            // Keeps the trail's z pinned to the track's button; button names are 1-based.
            trail.transform.position = new Vector3(trail.transform.position.x,trail.transform.position.y, GameObject.Find("StringButton" + buttonNumber).GetComponentInChildren<MeshRenderer>().transform.position.z);

            if (progress  > progressLevel)
            {
                if (sendScore != null)
                    sendScore( -1, node.Track);


                if (levelCount < 5)
                {
                    levelCount++;
                    progressLevel += 0.2f;

                }


            }
            yield return null;
        }

        foreach (ParticleSystem tPar in flameParticles)
        {
            tPar.Stop();
        }

        // If progress never passed 0.5, guitar audio pauses and -2 is sent.
        if (progressLevel < 0.6F) {
            if (Player.IsGuitarIsPlay())
            {
                Player.PauseGuitarAudio();
            }
            sendScore( -2, node.Track);

        }
        temp = 0;
        // Releasing the button early and reaching the end both finish here, and both remove the
        // node.
        trail.GetComponent<Renderer>().enabled = false;

        this.HideNode(nodeIndex);

    }

    /// <summary>
    /// Tears down a run. Coroutines stop first so no TrailHitRoutine touches nodes destroyed below.
    /// Audio volumes are reset to 1 and chart notes are cleared only while the player is still
    /// playing.
    /// </summary>
    public void ClearData() {
        StopAllCoroutines();
        if (Player != null && Player.IsPlaying()) {
            Player.GetComponent<AudioSource> ().volume = 1;
            Player.bgAudioScource.volume = 1;
            Player.Stop();
            if (Player.Song != null && Player.Song.Nodes.Count>0) {
                Player.Song.Nodes.Clear();
            }
        }
        Player.SmoothAudioTime = 0;
     
        mKeyboardControl = null;
        Player = null;
        mNodeManger.ClearNodes();
        HasHitNodeOnStringIndexThisFrame = null;
      
        if (NodeObjects != null)
        {
            foreach (GameObject child in NodeObjects)
            {
                Destroy(child);
            }
        }
     
        NodeObjects = null;
        Destroy(buttonObj);
    }

    public void OnSongFinished() {
        // Raises SongFinish only when something has subscribed.
        if (SongFinish!=null) {
           
            SongFinish();
        }
    }

    /// <summary>
    /// Destroying the object and nulling the slot together lets every loop treat null as removed.
    /// </summary>
    public void HideNode(int index) {
        Destroy (NodeObjects [index]);
        NodeObjects [index] = null;
    }
}

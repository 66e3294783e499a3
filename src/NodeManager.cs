/*
 * Spawns note objects for GuitarGamePlay from NodePrefab, picked by track, under the scene object
 * named "Node". CreateNode instantiates a note, starts its tail particles, sizes the trail for
 * hold notes and places the note at local z 5, and GuitarGamePlay repositions it in the same
 * frame.
 */
using UnityEngine;

public class NodeManager : MonoBehaviour {

	// The prefab (blueprint) to instantiate as falling notes
    public GameObject[] NodePrefab;
    /// <summary>
    /// 创建顶部的音符
    /// </summary>
    /// <param name="node">Node.</param>
    /// <param name="bpm">Bpm.</param>
    public GameObject CreateNode(Node node, float bpm)
    {
        GameObject nodeObject = InstantiateNoteFromPrefab(node.Track);
        CreateTrailObject(nodeObject, node, bpm);
        nodeObject.SetActive(true);
        nodeObject.transform.localScale = new Vector3(1f, 1f, 1f);

        // Local z 5 is set after parenting, so it is measured in the space of "Node".
        nodeObject.transform.localPosition = new Vector3(0f, 0f, 5f);

        return nodeObject;
    }

	/// <param name="track">Track.</param>
    protected GameObject InstantiateNoteFromPrefab(int track)
    {
        GameObject instatiatedNote = Instantiate(NodePrefab[track], new Vector3(0, 0, 5f), Quaternion.identity) as GameObject;
        instatiatedNote.transform.parent = GameObject.Find("Node").transform;
        instatiatedNote.transform.Rotate(new Vector3(0, 0, 0));

        return instatiatedNote;
    }

    protected GameObject CreateTrailObject(GameObject noteObject, Node note, float bpm)
    {
      
        ParticleSystem[] tailParticles = noteObject.transform.Find("tail").GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem child in tailParticles) 
			{
                child.Play ();
			}
        // Tap notes (Duration 0) have no trail and return null; CreateNode does not use the
        // result.
        if (note.Duration == 0)
        {
            return null;
        }
        GameObject trailObject = noteObject.transform.Find("Trail").gameObject;
        trailObject.GetComponent<MeshRenderer>().enabled = true;

        // Trail length is 1.32 units per beat of duration, so a 2-beat hold gets scale y 2.64.
        trailObject.transform.localScale = new Vector3(trailObject.transform.localScale.x, 1.32f * MyMath.SecondsToBeats(note.Duration, bpm), trailObject.transform.localScale.z);

        return trailObject;
    }

    public void ClearNodes(){


    }
}

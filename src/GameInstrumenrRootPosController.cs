/*
 * Lays out the objects in chlidRootGos evenly on a circle of radius childGoRadius in the local XZ
 * plane, centred on instrumentsRootPos. The layout is computed once in Start and again whenever
 * the reset flag is switched on, after which Update switches the flag back off.
 */
using UnityEngine;

public class GameInstrumenrRootPosController : MonoBehaviour {

    //占位的 ,用于指定位置
    public GameObject[] chlidRootGos;
   
    /// <summary>
    /// Works as a one-shot trigger: setting it to true re-runs the layout on the next frame, and
    /// Update clears it again.
    /// </summary>
    public bool reset;

    public Vector3 instrumentsRootPos = Vector3.zero;
    public Vector3 instrumentsRootScale = Vector3.one;

    public float childGoRadius = 1;

	// Use this for initialization
	void Start () {

        CreatePos();
	}
	
	// Update is called once per frame
	void Update () {

        if (reset)
        {
            reset = false;
            CreatePos();
        }
	}


    void CreatePos()
    {
        int length = chlidRootGos.Length;
        // An empty array leaves every position unchanged.
        if (length <= 0)
        {
            return;
        }
        for (int i = 0; i < chlidRootGos.Length; i++)
        {
            // Spreads the children over a full turn. With 4 children and a radius of 1, the angles
            // are 0, π/2, π and 3π/2, which give (1,0,0), (0,0,1), (-1,0,0) and (0,0,-1) before
            // the root offset is added.
            float angle = Mathf.PI * 2 * i / length;
            // Sets localPosition, so each placement is relative to that child's own parent.
            chlidRootGos[i].transform.localPosition = GetPos(angle, childGoRadius, instrumentsRootPos);
        }

    }


    Vector3 GetPos(float pAngle,float pRadiu,Vector3 pRootPos)
    {
        Vector3 rPos = Vector3.zero;
        // Y stays 0, so the circle lies flat in X and Z, and only pRootPos can lift it.
        rPos.x = pRadiu * Mathf.Cos(pAngle);
        rPos.z = pRadiu * Mathf.Sin(pAngle);

        rPos += pRootPos;
        return rPos;
    }

}

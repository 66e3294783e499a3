using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System;


public class SongData  {
	#region Members
	#region public
	public string name;
	public float BeatsPerMinute;
	public float AudioStartBeatOffset;
	public DanceType danceType;

    private List<Node> nodes = new List<Node>();

    public List<Node> Nodes
    {
        get
        {
            // A chart with no notes is read again on every get and yields null.
            if (nodes.Count <= 0)
            {
                ReadSongData(this.name);
            }
            if (nodes.Count > 0)
            {
                return nodes;
            }
            return null;
        }
    }
	#endregion
	#endregion

	#region Private Methods

    private void ReadSongData(string songName)
    {
        Debug.Log(songName);
        XmlDocument xdoc = new XmlDocument();
        string resName = ("Dance/"+songName);
        string loadData = Resources.Load(resName).ToString();
        xdoc.LoadXml(loadData);

        XmlNode xnode = xdoc.SelectSingleNode("Song/Data");
        ArrayList arrayList = new ArrayList();
        foreach (XmlNode node in xnode)
        {	
            XmlElement el = (XmlElement)node;
            Node node1 = new Node();
            node1.Time = float.Parse(el.GetAttribute("time"));
            node1.Track = int.Parse(el.GetAttribute("track"));
            node1.Duration = float.Parse(el.GetAttribute("duration"));
            node1.IsInit = false;
            node1.isValueUse = false;            
           
            this.nodes.Add(node1);

            if (arrayList.Count <= 0)
            {
                arrayList.Add(node1);
            }
            else
            {
                // Only adjacent notes are grouped, so equal times separated by another time form
                // separate groups.
                if (((Node)(arrayList[0])).Time == node1.Time)
                {
                    arrayList.Add(node1);
                }
                else
                {
                    // A time change closes the previous group, so each note in it gets 4 divided
                    // by the group size: three notes get about 1.33 each.
                    float value = (float)4 / (float)arrayList.Count;
                    foreach (Node node2 in arrayList)
                    {
                        node2.Value = value;
                    }
                    arrayList.Clear();
                    arrayList.Add(node1);
                }
            }            
        }

        // The last group has no following time to close it, so its values are set here.
        if (arrayList.Count > 0)
        {
            float value = (float)4 / (float)arrayList.Count;
            foreach (Node node2 in arrayList)
            {
                node2.Value = value;
            }
            arrayList.Clear();
        }
    }
	#endregion

    /// <summary>
    /// This never loads the chart, so it returns null until Nodes has been read.
    /// </summary>
    public List<Node> GetSongData()
    {
        if (nodes.Count > 0) {
            return nodes;
        }

        return null;
    }
}
public class Node
{
    public float Time;
    public int Track;
    public float Duration;
    public float Value;
    public bool IsInit;
    public bool isValueUse;
}

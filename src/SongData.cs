/*
 * Loads a song's beat chart from an XML text resource under "Dance/" into a list of Node records,
 * the first time Nodes is read. Each child of Song/Data becomes one Node, and consecutive nodes
 * with the same time share a Value of 4 divided by the group's size. GetSongData never triggers a
 * load, so it returns null until Nodes has filled the list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System;


public class SongData  {
	#region Members
	#region public
	/// <summary>
	/// Also used as the resource path suffix, so it must be set before Nodes is first read.
	/// </summary>
	public string name;
	public float BeatsPerMinute;
	public float AudioStartBeatOffset;
	public DanceType danceType;

    private List<Node> nodes = new List<Node>();

    public List<Node> Nodes
    {
        get
        {
            // If loading yields no nodes, every later access reloads the resource and returns
            // null.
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
        ArrayList timeGroup = new ArrayList();
        foreach (XmlNode node in xnode)
        {	
            XmlElement el = (XmlElement)node;
            Node newNode = new Node();
            newNode.Time = float.Parse(el.GetAttribute("time"));
            newNode.Track = int.Parse(el.GetAttribute("track"));
            newNode.Duration = float.Parse(el.GetAttribute("duration"));
            newNode.IsInit = false;
            newNode.isValueUse = false;            
           
            this.nodes.Add(newNode);

            // Only adjacent nodes with exactly equal times are grouped; for times 1, 1, 2, the
            // first two get Value 2 and the third gets 4.
            if (timeGroup.Count <= 0)
            {
                timeGroup.Add(newNode);
            }
            else
            {
                if (((Node)(timeGroup[0])).Time == newNode.Time)
                {
                    timeGroup.Add(newNode);
                }
                else
                {
                    float value = 4f / timeGroup.Count;
                    foreach (Node groupNode in timeGroup)
                    {
                        groupNode.Value = value;
                    }
                    timeGroup.Clear();
                    timeGroup.Add(newNode);
                }
            }            
        }

        // Closes the final group, which the loop only closes when a new time appears.
        if (timeGroup.Count > 0)
        {
            float value = 4f / timeGroup.Count;
            foreach (Node groupNode in timeGroup)
            {
                groupNode.Value = value;
            }
            timeGroup.Clear();
        }
    }
	#endregion

    public List<Node> GetSongData()
    {
        // Unlike Nodes, this never loads data.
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

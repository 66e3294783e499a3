/*
 * Selectable instrument model with its material options, icon names taken from the first four
 * pIcons entries, and a Locked value that reads true only while GameData.isLockedInstrumentsItem
 * is also true.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameInstrumentsModel {

	public bool isSelect{get;set;}
	public string model;
	private bool isLocked;
	/// <summary>
	/// Not set by the constructor; stays null until a caller assigns it.
	/// </summary>
	public List<GameInstrumentsMaterial> instrumentMats;
	public string normalIconName;
	public string selectIconName;
	public string normalIconBackground;
	public string selectIconBackground;

	public GameInstrumentsModel(string pModel, string[] pIcons, bool pIsLocked = false){
		this.model = pModel;
		normalIconName = pIcons[0];
		selectIconName = pIcons[1];
		normalIconBackground = pIcons[2];
		selectIconBackground = pIcons[3];
		isLocked = pIsLocked;
	}

	public bool Locked{
		get{
			return isLocked && GameData.SharedData.isLockedInstrumentsItem;
		}
		set{
			isLocked = value;
		}
	}
}

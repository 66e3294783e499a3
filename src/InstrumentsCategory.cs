/*
 * Selectable instrument category holding its instrument models and four icon and background names
 * read from pIcons indices 0 to 3.
 */
using UnityEngine;
using System.Collections.Generic;

public class InstrumentsCategory {

	public bool isSelected{get;set;}
	public List<GameInstrumentsModel> instrumentModels;
	public string normalIconName;
	public string selectIconName;
	public string normalIconBackground;
	public string selectIconBackground;

	public InstrumentsCategory(string[] pIcons){
		normalIconName = pIcons[0];
		selectIconName = pIcons[1];
		normalIconBackground = pIcons[2];
		selectIconBackground = pIcons[3];
	}
}

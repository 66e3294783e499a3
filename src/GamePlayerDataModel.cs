/*
 * Per-player appearance data: skin colour, name, a set of named float parameters, and
 * designDresses, which GameSceneScore looks up by category keys such as dress, hair or shoes.
 */
using System.Collections.Generic;
using UnityEngine;

public class GamePlayerDataModel{
	public Color skinColor;
	public string playerName;
	public float lianda;
	public float lianxiao;
	public float yanshang;
	public float yanxia;
	public float yankuan;
	public float yanzhai;
	public float bizishang;
	public float bizixia;
	public float bizikuan;
	public float bizizhai;
	public float bizigao;
	public float bizidi;
	public float zuibahou;
	public float zuibabao;
	public float zuibakuan;
	public float zuibazhai;
	public float xiabachang;
	public float xiabaduan;
	public Dictionary<string, string> designDresses;
}

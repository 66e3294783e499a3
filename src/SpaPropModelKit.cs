/*
 * Builds spa tool models from the configuration: each category element under pNode is read, then
 * each of its item elements goes to ReadItem with that category. The Read helpers turn a missing
 * or empty attribute into null, 0 or Vector3.zero, and parse numbers with the invariant culture,
 * so "0.5" reads the same under any device locale.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using TallenorCommon.MakeupSalon;
using UnityEngine;

/// <summary>
/// Reads the spa tools from the SpaPropConfigs document:
/// categorys/category(category, layer, texLayer, initPaint)/item(name, operateMode, brushSize,
/// paintMask, erase, fillMode, textureUI, textureProp, texturePos, resPointPos, voice).
/// An item without operateMode paints when it has a paint mask and is only placed otherwise; an
/// item takes its category's layers.
/// </summary>
public static class SpaPropModelKit
{
	public static void LoadSpaCategoryPropInfoDataFromXmlFile(List<SpaCategoryPropModel> pModels, XmlNode pNode)
	{
		// Nothing is cleared: categories are only appended to pModels.
		if (pNode == null)
		{
			return;
		}

		foreach (XmlNode tCategoryNode in pNode.SelectNodes("category"))
		{
			XmlElement tCategoryElement = (XmlElement)tCategoryNode;
			SpaCategoryPropModel tCategory = new SpaCategoryPropModel();
			tCategory.category = tCategoryElement.GetAttribute("category");
			// A missing layer or texLayer gives 0.
			tCategory.layer = ReadInt(tCategoryElement, "layer");
			tCategory.texLayer = ReadInt(tCategoryElement, "texLayer");
			tCategory.initPaint = ReadText(tCategoryElement, "initPaint");

			foreach (XmlNode tItemNode in tCategoryElement.SelectNodes("item"))
			{
				// The category's layers are set above, before its items, because ReadItem copies
				// them.
				tCategory.mItems.Add(ReadItem((XmlElement)tItemNode, tCategory));
			}
			// A category is added only after all its items parse, so a parse error leaves it out
			// while earlier categories stay in pModels.
			pModels.Add(tCategory);
		}
	}

	private static SpaItemPropModel ReadItem(XmlElement pElement, SpaCategoryPropModel pCategory)
	{
		SpaItemPropModel tItem = new SpaItemPropModel();
		tItem.name = pElement.GetAttribute("name");
		tItem.mSpaCategoryPropModel = pCategory;
		tItem.layer = pCategory.layer;
		tItem.texLayer = pCategory.texLayer;
		tItem.paintMask = ReadText(pElement, "paintMask");
		tItem.brushSize = ReadFloat(pElement, "brushSize");
		// Only the exact text "true" turns erase on; "True" leaves it off.
		tItem.erase = pElement.GetAttribute("erase") == "true";
		if (pElement.HasAttribute("operateMode"))
		{
			// A name that is not an OperateMode member throws ArgumentException.
			tItem.operateMode = (OperateMode)Enum.Parse(typeof(OperateMode), pElement.GetAttribute("operateMode"));
		}
		else
		{
			// ReadText gives null for an empty paintMask too, so paintMask="" places the tool.
			tItem.operateMode = tItem.paintMask != null ? OperateMode.Paint : OperateMode.Place;
		}
		if (pElement.HasAttribute("fillMode"))
		{
			// Without fillMode, mFillMode keeps the model's own default.
			tItem.mFillMode = (TallenorMakeupPattern.FillMode)Enum.Parse(typeof(TallenorMakeupPattern.FillMode), pElement.GetAttribute("fillMode"));
		}
		tItem.textureUI = ReadText(pElement, "textureUI");
		tItem.textureProp = ReadText(pElement, "textureProp");
		tItem.texturePos = ReadVector3(pElement, "texturePos");
		tItem.resPointPos = ReadVector3(pElement, "resPointPos");
		tItem.voice = ReadText(pElement, "voice");
		return tItem;
	}

	/// <summary>
	/// A missing or empty attribute gives null.
	/// </summary>
	private static string ReadText(XmlElement pElement, string pName)
	{
		string tValue = pElement.GetAttribute(pName);
		return string.IsNullOrEmpty(tValue) ? null : tValue;
	}

	private static int ReadInt(XmlElement pElement, string pName)
	{
		string tValue = pElement.GetAttribute(pName);
		// Non-numeric text throws FormatException.
		return string.IsNullOrEmpty(tValue) ? 0 : int.Parse(tValue, CultureInfo.InvariantCulture);
	}

	private static float ReadFloat(XmlElement pElement, string pName)
	{
		string tValue = pElement.GetAttribute(pName);
		return string.IsNullOrEmpty(tValue) ? 0 : float.Parse(tValue, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// "x,y,z"
	/// </summary>
	private static Vector3 ReadVector3(XmlElement pElement, string pName)
	{
		string tValue = pElement.GetAttribute(pName);
		if (string.IsNullOrEmpty(tValue))
		{
			return Vector3.zero;
		}
		// "0.5,1,-2" gives (0.5, 1, -2); fewer than three parts throws IndexOutOfRangeException,
		// and parts after the third are ignored.
		string[] tParts = tValue.Split(',');
		return new Vector3(float.Parse(tParts[0], CultureInfo.InvariantCulture), float.Parse(tParts[1], CultureInfo.InvariantCulture), float.Parse(tParts[2], CultureInfo.InvariantCulture));
	}
}

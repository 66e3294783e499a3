// Stand-in for the Unity engine (UnityEngine): reads the plain-text prefabs in Resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// One object a line, children indented by two spaces:
	/// <c>Name[!] [#Tag] : Component(field=value, field=value) Component</c>.
	/// Values: enum names, numbers, true/false, text (double quotes when it holds spaces, commas or
	/// parentheses), @prefab, ~Path/In/This/Prefab, 1;2;3 vectors and colors, [a b c] arrays.
	/// </summary>
	internal static class PrefabReader
	{
		private struct Assignment
		{
			public Component Target;
			public string Member;
			public string Value;
		}

		private static Dictionary<string, Type> sTypes = new Dictionary<string, Type>();

		internal static GameObject Read(string pText, string pPath)
		{
			GameObject tRoot = null;
			List<GameObject> tStack = new List<GameObject>();
			List<Assignment> tAssignments = new List<Assignment>();
			string[] tLines = pText.Replace("\r", "").Split('\n');
			foreach (string tLine in tLines)
			{
				string tContent = tLine.Trim();
				if (tContent.Length == 0 || tContent.StartsWith("//"))
				{
					continue;
				}
				int tDepth = (tLine.Length - tLine.TrimStart(' ').Length) / 2;
				string tNamePart = tContent;
				string tComponentPart = "";
				int tColon = tContent.IndexOf(" : ", StringComparison.Ordinal);
				if (tColon >= 0)
				{
					tNamePart = tContent.Substring(0, tColon).Trim();
					tComponentPart = tContent.Substring(tColon + 3).Trim();
				}
				GameObject tObject = NewObject(tNamePart);
				if (tRoot == null)
				{
					tRoot = tObject;
				}
				else
				{
					tDepth = Math.Max(1, Math.Min(tDepth, tStack.Count));
					tObject.mTransform.mParent = tStack[tDepth - 1].mTransform;
					tStack[tDepth - 1].mTransform.mChildren.Add(tObject.mTransform);
				}
				if (tStack.Count > tDepth)
				{
					tStack.RemoveRange(tDepth, tStack.Count - tDepth);
				}
				tStack.Add(tObject);
				AddComponents(tObject, tComponentPart, tAssignments, pPath);
			}
			foreach (Assignment tAssignment in tAssignments)
			{
				Assign(tRoot, tAssignment, pPath);
			}
			if (tRoot == null)
			{
				tRoot = new GameObject(pPath, false);
			}
			return tRoot;
		}

		private static GameObject NewObject(string pNamePart)
		{
			string tTag = null;
			string tName = pNamePart;
			int tSpace = tName.LastIndexOf(' ');
			if (tSpace >= 0 && tName.Length > tSpace + 1 && tName[tSpace + 1] == '#')
			{
				tTag = tName.Substring(tSpace + 2);
				tName = tName.Substring(0, tSpace).TrimEnd();
			}
			bool tInactive = tName.EndsWith("!");
			if (tInactive)
			{
				tName = tName.Substring(0, tName.Length - 1).TrimEnd();
			}
			GameObject tObject = new GameObject(tName, false);
			tObject.mActiveSelf = !tInactive;
			if (tTag != null)
			{
				tObject.tag = tTag;
			}
			return tObject;
		}

		/// <summary>
		/// A component of that class that the object already holds and that no earlier word of the line
		/// named (its Transform, or one that a RequireComponent added).
		/// </summary>
		private static Component Unclaimed(GameObject pObject, Type pType, List<Component> pClaimed)
		{
			foreach (Component tComponent in pObject.mComponents)
			{
				if (tComponent.GetType() == pType && !pClaimed.Contains(tComponent))
				{
					return tComponent;
				}
			}
			return null;
		}

		private static void AddComponents(GameObject pObject, string pText, List<Assignment> pAssignments, string pPath)
		{
			List<Component> tClaimed = new List<Component>();
			int i = 0;
			while (i < pText.Length)
			{
				if (pText[i] == ' ')
				{
					i++;
					continue;
				}
				int tStart = i;
				while (i < pText.Length && pText[i] != ' ' && pText[i] != '(')
				{
					i++;
				}
				string tClassName = pText.Substring(tStart, i - tStart);
				string tArguments = "";
				if (i < pText.Length && pText[i] == '(')
				{
					int tEnd = Closing(pText, i);
					tArguments = pText.Substring(i + 1, tEnd - i - 1);
					i = tEnd + 1;
				}
				Type tType = FindType(tClassName);
				if (tType == null)
				{
					Debug.LogWarning("Prefab " + pPath + ": no component class " + tClassName);
					continue;
				}
				Component tComponent = Unclaimed(pObject, tType, tClaimed);
				if (tComponent == null)
				{
					tComponent = pObject.AddComponent(tType);
				}
				tClaimed.Add(tComponent);
				foreach (string tArgument in Split(tArguments, ','))
				{
					int tEquals = tArgument.IndexOf('=');
					if (tEquals < 0)
					{
						continue;
					}
					Assignment tAssignment = new Assignment();
					tAssignment.Target = tComponent;
					tAssignment.Member = tArgument.Substring(0, tEquals).Trim();
					tAssignment.Value = tArgument.Substring(tEquals + 1).Trim();
					pAssignments.Add(tAssignment);
				}
			}
		}

		/// <summary>The index of the bracket that closes the one at pOpen (quotes respected).</summary>
		private static int Closing(string pText, int pOpen)
		{
			int tDepth = 0;
			bool tQuoted = false;
			for (int i = pOpen; i < pText.Length; i++)
			{
				Follow(pText[i], ref tQuoted, ref tDepth);
				if (tDepth == 0)
				{
					return i;
				}
			}
			return pText.Length - 1;
		}

		/// <summary>Keeps track of quotes and bracket depth over the text's characters.</summary>
		private static void Follow(char pChar, ref bool pQuoted, ref int pDepth)
		{
			if (pChar == '"')
			{
				pQuoted = !pQuoted;
			}
			else if (!pQuoted && (pChar == '(' || pChar == '['))
			{
				pDepth++;
			}
			else if (!pQuoted && (pChar == ')' || pChar == ']'))
			{
				pDepth--;
			}
		}

		/// <summary>Splits at pSeparator outside quotes and brackets; empty parts are dropped.</summary>
		private static List<string> Split(string pText, char pSeparator)
		{
			List<string> tParts = new List<string>();
			int tDepth = 0;
			bool tQuoted = false;
			StringBuilder tPart = new StringBuilder();
			foreach (char tChar in pText)
			{
				Follow(tChar, ref tQuoted, ref tDepth);
				if (tChar == pSeparator && !tQuoted && tDepth == 0)
				{
					AddPart(tParts, tPart);
					continue;
				}
				tPart.Append(tChar);
			}
			AddPart(tParts, tPart);
			return tParts;
		}

		private static void AddPart(List<string> pParts, StringBuilder pPart)
		{
			string tPart = pPart.ToString().Trim();
			if (tPart.Length > 0)
			{
				pParts.Add(tPart);
			}
			pPart.Length = 0;
		}

		/// <summary>A component class by name, from the loaded assemblies and the ones they reference.</summary>
		internal static Type FindType(string pName)
		{
			Type tType;
			if (sTypes.TryGetValue(pName, out tType))
			{
				return tType;
			}
			tType = SearchLoaded(pName);
			if (tType == null)
			{
				foreach (Assembly tAssembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					foreach (AssemblyName tReference in tAssembly.GetReferencedAssemblies())
					{
						try
						{
							Assembly.Load(tReference);
						}
						catch (Exception)
						{
						}
					}
				}
				tType = SearchLoaded(pName);
			}
			sTypes[pName] = tType;
			return tType;
		}

		private static Type SearchLoaded(string pName)
		{
			foreach (Assembly tAssembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] tTypes;
				try
				{
					tTypes = tAssembly.GetTypes();
				}
				catch (ReflectionTypeLoadException tException)
				{
					tTypes = tException.Types;
				}
				foreach (Type tCandidate in tTypes)
				{
					if (tCandidate != null && (tCandidate.Name == pName || tCandidate.FullName == pName)
						&& typeof(Component).IsAssignableFrom(tCandidate) && !tCandidate.IsAbstract)
					{
						return tCandidate;
					}
				}
			}
			return null;
		}

		private static void Assign(GameObject pRoot, Assignment pAssignment, string pPath)
		{
			Type tOwner = pAssignment.Target.GetType();
			FieldInfo tField = null;
			PropertyInfo tProperty = null;
			// Any instance field, public or private, and any writable property on the component's
			// class or its bases can be set from the text. Unity's serializer fills only public
			// fields or fields marked SerializeField, and never calls property setters.
			BindingFlags tFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type tType = tOwner; tType != null && tField == null && tProperty == null; tType = tType.BaseType)
			{
				tField = tType.GetField(pAssignment.Member, tFlags);
				if (tField == null)
				{
					tProperty = tType.GetProperty(pAssignment.Member, tFlags);
					if (tProperty != null && !tProperty.CanWrite)
					{
						tProperty = null;
					}
				}
			}
			if (tField == null && tProperty == null)
			{
				Debug.LogWarning("Prefab " + pPath + ": " + tOwner.Name + " has no field " + pAssignment.Member);
				return;
			}
			Type tMemberType = tField != null ? tField.FieldType : tProperty.PropertyType;
			try
			{
				object tValue = Convert(pAssignment.Value, tMemberType, pRoot);
				if (tField != null)
				{
					tField.SetValue(pAssignment.Target, tValue);
				}
				else
				{
					tProperty.SetValue(pAssignment.Target, tValue, null);
				}
			}
			catch (Exception tException)
			{
				Debug.LogWarning("Prefab " + pPath + ": " + tOwner.Name + "." + pAssignment.Member + "=" + pAssignment.Value + ": " + tException.Message);
			}
		}

		private static object Convert(string pText, Type pType, GameObject pRoot)
		{
			if (pText.Length >= 2 && pText[0] == '"' && pText[pText.Length - 1] == '"')
			{
				pText = pText.Substring(1, pText.Length - 2);
			}
			if (pType.IsArray || (pType.IsGenericType && pType.GetGenericTypeDefinition() == typeof(List<>)))
			{
				Type tItemType = pType.IsArray ? pType.GetElementType() : pType.GetGenericArguments()[0];
				string tInner = pText.Trim();
				if (tInner.StartsWith("[") && tInner.EndsWith("]"))
				{
					tInner = tInner.Substring(1, tInner.Length - 2);
				}
				List<string> tItems = Split(tInner, ' ');
				IList tList;
				if (pType.IsArray)
				{
					tList = Array.CreateInstance(tItemType, tItems.Count);
					for (int i = 0; i < tItems.Count; i++)
					{
						tList[i] = Convert(tItems[i], tItemType, pRoot);
					}
				}
				else
				{
					tList = (IList)Activator.CreateInstance(pType);
					foreach (string tItem in tItems)
					{
						tList.Add(Convert(tItem, tItemType, pRoot));
					}
				}
				return tList;
			}
			if (pType == typeof(string))
			{
				return pText;
			}
			if (pType.IsEnum)
			{
				return Enum.Parse(pType, pText);
			}
			if (pType == typeof(bool))
			{
				return bool.Parse(pText);
			}
			if (pType.IsPrimitive)
			{
				return System.Convert.ChangeType(pText, pType, CultureInfo.InvariantCulture);
			}
			if (pType == typeof(Vector2) || pType == typeof(Vector3) || pType == typeof(Vector4) || pType == typeof(Color))
			{
				return Numbers(pText, pType);
			}
			if (typeof(Object).IsAssignableFrom(pType))
			{
				return Reference(pText, pType, pRoot);
			}
			throw new NotSupportedException("values of type " + pType.Name);
		}

		private static object Numbers(string pText, Type pType)
		{
			string[] tParts = pText.Split(';');
			float[] tValues = new float[4];
			for (int i = 0; i < tParts.Length && i < 4; i++)
			{
				tValues[i] = float.Parse(tParts[i].Trim(), CultureInfo.InvariantCulture);
			}
			if (pType == typeof(Vector2))
			{
				return new Vector2(tValues[0], tValues[1]);
			}
			if (pType == typeof(Vector3))
			{
				return new Vector3(tValues[0], tValues[1], tValues[2]);
			}
			if (pType == typeof(Vector4))
			{
				return new Vector4(tValues[0], tValues[1], tValues[2], tValues[3]);
			}
			return new Color(tValues[0], tValues[1], tValues[2], tParts.Length == 4 ? tValues[3] : 1f);
		}

		private static object Reference(string pText, Type pType, GameObject pRoot)
		{
			if (pText == "null" || pText.Length == 0)
			{
				return null;
			}
			GameObject tObject = null;
			if (pText[0] == '~')
			{
				Transform tFound = pText.Length == 1 ? pRoot.mTransform : pRoot.mTransform.Find(pText.Substring(1));
				if (ReferenceEquals(tFound, null))
				{
					throw new ArgumentException("no object " + pText);
				}
				tObject = tFound.mGameObject;
			}
			else if (pText[0] == '@')
			{
				tObject = Resources.Load(pText.Substring(1), typeof(GameObject)) as GameObject;
			}
			else if (pType == typeof(GameObject) || typeof(Component).IsAssignableFrom(pType))
			{
				tObject = Resources.Load(pText, typeof(GameObject)) as GameObject;
			}
			else
			{
				return Resources.Load(pText, pType);
			}
			if (pType.IsAssignableFrom(typeof(GameObject)))
			{
				return tObject;
			}
			return tObject.GetComponent(pType);
		}
	}
}

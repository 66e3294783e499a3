// Stand-in for the Unity engine (UnityEngine): the deep copy behind Object.Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Clones a GameObject with its children, components and their field values into the scene; references
	/// to objects and components inside the cloned tree point at their clones.
	/// </summary>
	internal static class Cloner
	{
		internal static Transform TransformOf(Object pObject)
		{
			GameObject tObject = pObject as GameObject;
			if (tObject != null)
			{
				return tObject.transform;
			}
			Component tComponent = pObject as Component;
			return tComponent != null ? tComponent.transform : null;
		}

		internal static Object Clone(Object pOriginal)
		{
			GameObject tObject = pOriginal as GameObject;
			Component tComponent = pOriginal as Component;
			if (tComponent != null && !ReferenceEquals(tComponent.mGameObject, null))
			{
				tObject = tComponent.mGameObject;
			}
			if (pOriginal is Material)
			{
				Material tMaterial = new Material((Material)pOriginal);
				tMaterial.name = pOriginal.name + "(Clone)";
				return tMaterial;
			}
			if (tObject == null)
			{
				// A null original fails here with a NullReferenceException. Unity's Instantiate
				// throws an ArgumentException for a null original.
				Object tCopy = (Object)Activator.CreateInstance(pOriginal.GetType(), true);
				CopyFields(pOriginal, tCopy, new Dictionary<Object, Object>());
				tCopy.name = pOriginal.name + "(Clone)";
				return tCopy;
			}
			Dictionary<Object, Object> tMap = new Dictionary<Object, Object>();
			GameObject tClone = CloneTree(tObject, null, tMap);
			tClone.name = tObject.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> tPair in new List<KeyValuePair<Object, Object>>(tMap))
			{
				if (tPair.Key is Component && !(tPair.Key is Transform))
				{
					CopyFields(tPair.Key, tPair.Value, tMap);
				}
			}
			HostLoop.Refresh(tClone);
			if (tComponent != null)
			{
				return tMap[tComponent];
			}
			return tClone;
		}

		private static GameObject CloneTree(GameObject pOriginal, Transform pParent, Dictionary<Object, Object> pMap)
		{
			GameObject tClone = new GameObject(pOriginal.name, false);
			tClone.tag = pOriginal.tag;
			tClone.layer = pOriginal.layer;
			tClone.mActiveSelf = pOriginal.mActiveSelf;
			tClone.mPlaceholder = pOriginal.mPlaceholder;
			Transform tTransform = tClone.mTransform;
			tTransform.localPosition = pOriginal.mTransform.localPosition;
			tTransform.localRotation = pOriginal.mTransform.localRotation;
			tTransform.localScale = pOriginal.mTransform.localScale;
			if (!ReferenceEquals(pParent, null))
			{
				tTransform.mParent = pParent;
				pParent.mChildren.Add(tTransform);
			}
			pMap[pOriginal] = tClone;
			pMap[pOriginal.mTransform] = tTransform;
			foreach (Component tComponent in pOriginal.mComponents)
			{
				if (tComponent is Transform || tComponent.mDestroyed)
				{
					continue;
				}
				Component tCopy = (Component)Activator.CreateInstance(tComponent.GetType(), true);
				tCopy.mGameObject = tClone;
				Behaviour tBehaviour = tComponent as Behaviour;
				if (tBehaviour != null)
				{
					((Behaviour)tCopy).mEnabled = tBehaviour.mEnabled;
				}
				tClone.mComponents.Add(tCopy);
				pMap[tComponent] = tCopy;
			}
			tClone.mInScene = true;
			HostLoop.Register(tClone);
			foreach (Transform tChild in pOriginal.mTransform.mChildren)
			{
				if (!tChild.mDestroyed)
				{
					CloneTree(tChild.mGameObject, tTransform, pMap);
				}
			}
			return tClone;
		}

		/// <summary>
		/// Copies the fields that the script's own classes declare (the engine's bookkeeping is not copied).
		/// Event handlers are not copied; lists and arrays are copied with their items remapped.
		/// </summary>
		private static void CopyFields(object pFrom, object pTo, Dictionary<Object, Object> pMap)
		{
			for (Type tType = pFrom.GetType(); tType != null && !IsEngineBase(tType); tType = tType.BaseType)
			{
				BindingFlags tFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				foreach (FieldInfo tField in tType.GetFields(tFlags))
				{
					// Every field not marked NonSerialized is copied here, private ones included.
					// Unity's Instantiate copies only serialized fields (public ones, or those
					// marked SerializeField) and leaves the other private fields at their initial
					// values.
					if (tField.IsNotSerialized || typeof(Delegate).IsAssignableFrom(tField.FieldType))
					{
						continue;
					}
					object tValue;
					if (CopyValue(tField.GetValue(pFrom), pMap, out tValue))
					{
						tField.SetValue(pTo, tValue);
					}
				}
			}
		}

		private static bool IsEngineBase(Type pType)
		{
			return pType == typeof(object) || pType == typeof(Object) || pType == typeof(Component)
				|| pType == typeof(Behaviour) || pType == typeof(MonoBehaviour);
		}

		private static bool CopyValue(object pValue, Dictionary<Object, Object> pMap, out object pCopy)
		{
			pCopy = pValue;
			if (pValue == null || pValue is string || pValue.GetType().IsValueType)
			{
				return true;
			}
			Object tObject = pValue as Object;
			if (!ReferenceEquals(tObject, null))
			{
				Object tMapped;
				if (pMap.TryGetValue(tObject, out tMapped))
				{
					pCopy = tMapped;
				}
				return true;
			}
			Array tArray = pValue as Array;
			if (tArray != null)
			{
				Array tNewArray = Array.CreateInstance(tArray.GetType().GetElementType(), tArray.Length);
				for (int i = 0; i < tArray.Length; i++)
				{
					object tItem;
					CopyValue(tArray.GetValue(i), pMap, out tItem);
					tNewArray.SetValue(tItem, i);
				}
				pCopy = tNewArray;
				return true;
			}
			Type tType = pValue.GetType();
			if (tType.IsGenericType && tType.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList tNewList = (IList)Activator.CreateInstance(tType);
				foreach (object tItem in (IList)pValue)
				{
					object tItemCopy;
					CopyValue(tItem, pMap, out tItemCopy);
					tNewList.Add(tItemCopy);
				}
				pCopy = tNewList;
				return true;
			}
			if (tType.IsSerializable && tType.GetConstructor(Type.EmptyTypes) != null && !(pValue is IEnumerable))
			{
				object tNew = Activator.CreateInstance(tType);
				CopyFields(pValue, tNew, pMap);
				pCopy = tNew;
				return true;
			}
			return false;
		}
	}
}

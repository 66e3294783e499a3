using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

namespace TallenorCommon.SceneManagement
{
	public abstract class TallenorSceneManagerBase : MonoBehaviour
	{
		protected virtual bool AllowSceneTouch { get; set; }
		protected virtual void Clean() { }
		protected virtual void CleanBackground() { }
		protected virtual void CleanContent() { }
		protected virtual void CleanUI() { }
		public UITexture GenerateBackgroundUiTexture(Vector3 pScale, int pDepth, GameObject pPrefab, string pTextureResName) { return default(UITexture); }
		protected virtual void Init() { }
		protected virtual void InitBackground() { }
		protected virtual void InitBackgroundDistance() { }
		protected virtual void InitContent() { }
		protected virtual void InitSceneElementTypes() { }
		protected virtual void InitSceneGestureTypes() { }
		protected virtual void InitUI() { }
		protected virtual bool IsSceneReadyForExit { get; set; }
		protected virtual bool IsSceneReadyForInitialization { get; set; }
		public bool IsSceneRetained { get; set; }
		public virtual ITallenorSceneManagerController MainController { get; set; }
		protected virtual void PlayEnd() { }
		protected virtual void PlayStart() { }
		protected virtual void PlayUpdate() { }
		public virtual bool ProcessBackEvent() { return default(bool); }
		protected virtual bool ProcessSceneDragAfterBase(DragGesture pDragGesture) { return default(bool); }
		protected virtual bool ProcessScenePinchAfterBase(PinchGesture pPinchGesture) { return default(bool); }
		protected virtual bool ProcessScenePress(FingerDownEvent pDownEvent) { return default(bool); }
		protected virtual bool ProcessSceneTapAfterBase(TapGesture pTapGesture) { return default(bool); }
		protected virtual bool ProcessSceneUp(FingerUpEvent pUpEvent) { return default(bool); }
		protected virtual void ProcessWhenSceneInited() { }
		protected virtual void RecordInitSceneInfos() { }
		protected virtual void ResumeInitSceneInfos() { }
		public virtual void SwitchSceneSound(bool pEnabled) { }
		public float mBackgroundDistance;
		public Transform mBackgroundRootTrans;
		public Transform mContentRootTrans;
		public Camera mMainCamera;
		public ITallenorSceneManagerController mMainController;
		public TallenorSceneManagerBase.SceneElementType mOwnedSceneElementTypes;
		public Transform mUiRootTrans;
		public TallenorGestureType mValidGestureTypes;
		[System.Flags]
		public enum SceneElementType
		{
			Background = 1,
			Content = 2,
			UI = 4,
		}
	}
}

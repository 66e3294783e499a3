using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;

namespace TallenorCommon.SceneManagement
{
	/// <summary>
	/// Drives one scene through its life, frame by frame, in step with its controller:
	/// Init, then (when both sides are ready) the owned parts and OnSceneWillEnter, then (when the
	/// controller lets it play) PlayStart and OnSceneDidEnter, PlayUpdate every frame, and after
	/// PlayEnd (OnSceneWillExit) the clean-up and OnSceneDidExit once both sides are ready to exit.
	/// While it plays, the controller's gesture recognizers named in mValidGestureTypes reach
	/// ProcessSceneTap/Drag/Pinch/Press/Up.
	/// </summary>
	public abstract class TallenorSceneManagerBase : MonoBehaviour
	{
		/// <summary>
		/// The parts of a scene that it owns. An owned part is the scene object's child of that name
		/// (or a new empty one), moved under the controller's root of that kind for the scene's life;
		/// a part that is not owned is the controller's root itself.
		/// </summary>
		[System.Flags]
		public enum SceneElementType
		{
			Background = 1,
			Content = 2,
			UI = 4,
		}

		private enum SceneStatus
		{
			None,
			Initializing,
			Inited,
			WillEnter,
			Play,
			WillExit,
			Exiting,
			Exited,
		}

		private const float DefaultBackgroundDistance = 30f;

		protected ITallenorSceneManagerController mMainController;
		protected Camera mMainCamera;
		protected SceneElementType mOwnedSceneElementTypes;
		protected TallenorGestureType mValidGestureTypes;
		protected Transform mUiRootTrans;
		protected Transform mContentRootTrans;
		protected Transform mBackgroundRootTrans;
		protected float mBackgroundDistance;

		private SceneStatus mSceneStatus = SceneStatus.None;
		private TallenorGestureType mListenedGestureTypes = TallenorGestureType.None;
		private Vector3 mContentRootOriginPos;
		private Quaternion mContentRootOriginRotation;
		private Vector3 mContentRootOriginScale;

		public virtual ITallenorSceneManagerController MainController
		{
			get
			{
				return mMainController;
			}
			set
			{
				mMainController = value;
			}
		}

		/// <summary>
		/// Set by the controller when the scene is left: a retained scene keeps its parts (hidden)
		/// for a later return instead of cleaning them.
		/// </summary>
		public bool IsSceneRetained { get; set; }

		#region life cycle
		protected void Update()
		{
			switch (mSceneStatus)
			{
			case SceneStatus.None:
				mSceneStatus = SceneStatus.Initializing;
				Init();
				mSceneStatus = SceneStatus.Inited;
				TryEnter();
				break;
			case SceneStatus.Inited:
				TryEnter();
				break;
			case SceneStatus.WillEnter:
				TryPlay();
				break;
			case SceneStatus.Play:
				PlayUpdate();
				break;
			case SceneStatus.WillExit:
				TryExit();
				break;
			case SceneStatus.Exiting:
				Exit();
				break;
			}
		}

		protected void OnEnable()
		{
			if (mSceneStatus != SceneStatus.Exited)
			{
				return;
			}
			SetOwnedElementsActive(true);
			RecordInitSceneInfos();
			mSceneStatus = SceneStatus.WillEnter;
			mMainController.OnSceneWillEnter(this);
		}

		protected void OnDestroy()
		{
			ListenGestures(TallenorGestureType.None);
		}

		private void TryEnter()
		{
			if (!mMainController.IsReadyForSceneInit || !IsSceneReadyForInitialization)
			{
				return;
			}
			mSceneStatus = SceneStatus.Initializing;
			RecordInitSceneInfos();
			if (IsOwned(SceneElementType.Background))
			{
				InitBackgroundDistance();
				InitBackground();
			}
			if (IsOwned(SceneElementType.Content))
			{
				InitContent();
			}
			if (IsOwned(SceneElementType.UI))
			{
				InitUI();
			}
			ProcessWhenSceneInited();
			mSceneStatus = SceneStatus.WillEnter;
			mMainController.OnSceneWillEnter(this);
		}

		private void TryPlay()
		{
			if (!mMainController.IsReadyForScenePlay)
			{
				return;
			}
			mSceneStatus = SceneStatus.Play;
			ListenGestures(mValidGestureTypes);
			PlayStart();
			mMainController.OnSceneDidEnter(this);
		}

		/// <summary>
		/// Once the controller and the scene are ready, the scene is left on the next frame, so that
		/// what the controller does at the end of this frame still finds it current.
		/// </summary>
		private void TryExit()
		{
			if (mMainController.IsReadyForSceneExit && IsSceneReadyForExit)
			{
				mSceneStatus = SceneStatus.Exiting;
			}
		}

		private void Exit()
		{
			mSceneStatus = SceneStatus.Exited;
			if (IsSceneRetained)
			{
				ResumeInitSceneInfos();
				SetOwnedElementsActive(false);
			}
			else
			{
				Clean();
			}
			mMainController.OnSceneDidExit(this);
		}

		/// <summary>
		/// Takes the camera and roots from the controller and asks the scene which parts and
		/// gestures it has. Runs once, on the scene's first frame.
		/// </summary>
		protected virtual void Init()
		{
			mMainCamera = mMainController.SceneMainCamera;

			mOwnedSceneElementTypes = 0;
			InitSceneElementTypes();
			mValidGestureTypes = TallenorGestureType.None;
			InitSceneGestureTypes();

			mUiRootTrans = TakeSceneElement(SceneElementType.UI, mMainController.SceneUIRootTrans);
			mContentRootTrans = TakeSceneElement(SceneElementType.Content, mMainController.SceneContentRootTrans);
			mBackgroundRootTrans = TakeSceneElement(SceneElementType.Background, mMainController.SceneBackgroundRootTrans);
		}

		protected virtual void InitSceneElementTypes()
		{
		}

		protected virtual void InitSceneGestureTypes()
		{
		}

		protected virtual bool IsSceneReadyForInitialization
		{
			get
			{
				return true;
			}
		}

		protected virtual bool IsSceneReadyForExit
		{
			get
			{
				return true;
			}
		}

		protected virtual void InitBackgroundDistance()
		{
			mBackgroundDistance = DefaultBackgroundDistance;
		}

		/// <summary>
		/// Places the scene's background part mBackgroundDistance in front of the camera.
		/// </summary>
		protected virtual void InitBackground()
		{
			mBackgroundRootTrans.localPosition = Vector3.forward * mBackgroundDistance;
		}

		protected virtual void InitContent()
		{
		}

		protected virtual void InitUI()
		{
		}

		/// <summary>
		/// Called once every owned part is built, just before the controller hears OnSceneWillEnter.
		/// </summary>
		protected virtual void ProcessWhenSceneInited()
		{
		}

		protected virtual void PlayStart()
		{
		}

		protected virtual void PlayUpdate()
		{
		}

		/// <summary>
		/// Ends the scene's play: gestures stop reaching it and the controller hears
		/// OnSceneWillExit, which starts the switch to the scene it was told of.
		/// </summary>
		protected virtual void PlayEnd()
		{
			if (mSceneStatus != SceneStatus.Play)
			{
				return;
			}
			ListenGestures(TallenorGestureType.None);
			mSceneStatus = SceneStatus.WillExit;
			mMainController.OnSceneWillExit(this);
		}

		/// <summary>
		/// Cleans the owned parts in the reverse order of their building, puts back what the scene
		/// moved and removes the parts from the controller's roots.
		/// </summary>
		protected virtual void Clean()
		{
			if (IsOwned(SceneElementType.UI))
			{
				CleanUI();
			}
			if (IsOwned(SceneElementType.Content))
			{
				CleanContent();
			}
			if (IsOwned(SceneElementType.Background))
			{
				CleanBackground();
			}
			ResumeInitSceneInfos();

			foreach (Transform tElement in OwnedElements())
			{
				Destroy(tElement.gameObject);
			}
		}

		protected virtual void CleanUI()
		{
		}

		protected virtual void CleanContent()
		{
		}

		protected virtual void CleanBackground()
		{
		}

		/// <summary>
		/// Remembers the shared content root's placement before the scene changes it.
		/// </summary>
		protected virtual void RecordInitSceneInfos()
		{
			Transform tRoot = mMainController.SceneContentRootTrans;
			if (tRoot != null)
			{
				mContentRootOriginPos = tRoot.localPosition;
				mContentRootOriginRotation = tRoot.localRotation;
				mContentRootOriginScale = tRoot.localScale;
			}
		}

		protected virtual void ResumeInitSceneInfos()
		{
			Transform tRoot = mMainController.SceneContentRootTrans;
			if (tRoot != null)
			{
				tRoot.localPosition = mContentRootOriginPos;
				tRoot.localRotation = mContentRootOriginRotation;
				tRoot.localScale = mContentRootOriginScale;
			}
		}
		#endregion

		#region sound, back key
		/// <summary>
		/// Mutes or unmutes the scene's own sounds: those on its object and in its owned parts.
		/// </summary>
		public virtual void SwitchSceneSound(bool pEnabled)
		{
			MuteSounds(transform, !pEnabled);
			foreach (Transform tElement in OwnedElements())
			{
				MuteSounds(tElement, !pEnabled);
			}
		}

		/// <summary>
		/// Returns true when the back key is used up here: a scene that is not playing swallows it.
		/// </summary>
		public virtual bool ProcessBackEvent()
		{
			return mSceneStatus != SceneStatus.Play;
		}
		#endregion

		#region gestures
		protected virtual bool AllowSceneTouch
		{
			get
			{
				return mSceneStatus == SceneStatus.Play && mMainController.IsReadyForScenePlay;
			}
		}

		protected virtual bool ProcessSceneTap(TapGesture pTapGesture)
		{
			if (!AllowSceneTouch)
			{
				return false;
			}
			return ProcessSceneTapAfterBase(pTapGesture);
		}

		protected virtual bool ProcessSceneTapAfterBase(TapGesture pTapGesture)
		{
			return false;
		}

		protected virtual bool ProcessSceneDrag(DragGesture pDragGesture)
		{
			if (!AllowSceneTouch)
			{
				return false;
			}
			return ProcessSceneDragAfterBase(pDragGesture);
		}

		protected virtual bool ProcessSceneDragAfterBase(DragGesture pDragGesture)
		{
			return false;
		}

		protected virtual bool ProcessScenePinch(PinchGesture pPinchGesture)
		{
			if (!AllowSceneTouch)
			{
				return false;
			}
			return ProcessScenePinchAfterBase(pPinchGesture);
		}

		protected virtual bool ProcessScenePinchAfterBase(PinchGesture pPinchGesture)
		{
			return false;
		}

		/// <summary>
		/// A finger went down on the scene; returns true when the base used it (it never does).
		/// </summary>
		protected virtual bool ProcessScenePress(FingerDownEvent pDownEvent)
		{
			return false;
		}

		protected virtual bool ProcessSceneUp(FingerUpEvent pUpEvent)
		{
			return false;
		}

		private void OnSceneTap(TapGesture pGesture)
		{
			ProcessSceneTap(pGesture);
		}

		private void OnSceneDrag(DragGesture pGesture)
		{
			ProcessSceneDrag(pGesture);
		}

		private void OnScenePinch(PinchGesture pGesture)
		{
			ProcessScenePinch(pGesture);
		}

		private void OnSceneFingerDown(FingerDownEvent pEvent)
		{
			if (AllowSceneTouch)
			{
				ProcessScenePress(pEvent);
			}
		}

		private void OnSceneFingerUp(FingerUpEvent pEvent)
		{
			if (AllowSceneTouch)
			{
				ProcessSceneUp(pEvent);
			}
		}

		/// <summary>
		/// Subscribes to the controller's recognizers of the given types and drops the others.
		/// </summary>
		private void ListenGestures(TallenorGestureType pTypes)
		{
			if (mMainController == null || pTypes == mListenedGestureTypes)
			{
				return;
			}
			TallenorGestureType tAdded = pTypes & ~mListenedGestureTypes;
			TallenorGestureType tRemoved = mListenedGestureTypes & ~pTypes;
			mListenedGestureTypes = pTypes;

			ListenRecognizer(mMainController.GestureTapRecognizer, TallenorGestureType.Tap, OnSceneTap, tAdded, tRemoved);
			ListenRecognizer(mMainController.GestureDragRecognizer, TallenorGestureType.Drag, OnSceneDrag, tAdded, tRemoved);
			ListenRecognizer(mMainController.GesturePinchRecognizer, TallenorGestureType.Pinch, OnScenePinch, tAdded, tRemoved);
			FingerDownDetector tDown = mMainController.GestureFingerDownRecognizer;
			if (tDown != null)
			{
				if ((tAdded & TallenorGestureType.Down) != 0)
				{
					tDown.OnFingerDown += OnSceneFingerDown;
				}
				if ((tRemoved & TallenorGestureType.Down) != 0)
				{
					tDown.OnFingerDown -= OnSceneFingerDown;
				}
			}
			FingerUpDetector tUp = mMainController.GestureFingerUpRecognizer;
			if (tUp != null)
			{
				if ((tAdded & TallenorGestureType.Up) != 0)
				{
					tUp.OnFingerUp += OnSceneFingerUp;
				}
				if ((tRemoved & TallenorGestureType.Up) != 0)
				{
					tUp.OnFingerUp -= OnSceneFingerUp;
				}
			}
		}

		private static void ListenRecognizer<T>(GestureRecognizerTS<T> pRecognizer, TallenorGestureType pType, GestureRecognizerTS<T>.GestureEventHandler pHandler, TallenorGestureType pAdded, TallenorGestureType pRemoved) where T : Gesture
		{
			if (pRecognizer == null)
			{
				return;
			}
			if ((pAdded & pType) != 0)
			{
				pRecognizer.OnGesture += pHandler;
			}
			if ((pRemoved & pType) != 0)
			{
				pRecognizer.OnGesture -= pHandler;
			}
		}
		#endregion

		#region scene elements
		/// <summary>
		/// Creates a background texture in the scene's background part, sized so that a scale of one
		/// fills the camera's view at mBackgroundDistance. The texture is 2x2 units; the size is
		/// carried by its scale.
		/// </summary>
		public UITexture GenerateBackgroundUiTexture(Vector3 pScale, int pDepth, GameObject pPrefab, string pTextureResName)
		{
			GameObject tTextureObj = TallenorGlobalDefs.AddChild(mBackgroundRootTrans.gameObject, pPrefab);
			if (tTextureObj == null)
			{
				tTextureObj = new GameObject("Background Texture");
				tTextureObj.transform.parent = mBackgroundRootTrans;
				tTextureObj.transform.localRotation = Quaternion.identity;
				tTextureObj.layer = mBackgroundRootTrans.gameObject.layer;
			}
			UITexture tTexture = tTextureObj.GetComponent<UITexture>();
			if (tTexture == null)
			{
				tTexture = tTextureObj.AddComponent<UITexture>();
			}
			float tFieldOfView = mMainCamera != null ? mMainCamera.fieldOfView : 60f;
			float tViewHeight = 2f * mBackgroundDistance * (float)System.Math.Tan(tFieldOfView * System.Math.PI / 360.0);
			float tAspect = Screen.height > 0 ? (float)Screen.width / Screen.height : 16f / 9f;

			tTexture.depth = pDepth;
			tTexture.width = 2;
			tTexture.height = 2;
			tTextureObj.transform.localPosition = Vector3.zero;
			tTextureObj.transform.localScale = new Vector3(pScale.x * tViewHeight * tAspect / 2f, pScale.y * tViewHeight / 2f, pScale.z);

			if (!string.IsNullOrEmpty(pTextureResName))
			{
				tTexture.mainTexture = TallenorPlatformSpecialSettings.LoadResourceMatchDevice<Texture>(pTextureResName);
				TallenorGlobalDefs.NormalizeUITextureUVRect(tTexture);
			}
			return tTexture;
		}

		private bool IsOwned(SceneElementType pType)
		{
			return (mOwnedSceneElementTypes & pType) != 0;
		}

		private Transform TakeSceneElement(SceneElementType pType, Transform pControllerRoot)
		{
			if (!IsOwned(pType))
			{
				return pControllerRoot;
			}
			string tName = pType.ToString();
			Transform tElement = transform.Find(tName);
			if (tElement == null)
			{
				tElement = new GameObject(tName).transform;
			}
			Vector3 tPos = tElement.localPosition;
			Quaternion tRotation = tElement.localRotation;
			Vector3 tScale = tElement.localScale;
			tElement.parent = pControllerRoot;
			tElement.localPosition = tPos;
			tElement.localRotation = tRotation;
			tElement.localScale = tScale;
			return tElement;
		}

		/// <summary>
		/// The owned parts that exist, UI first.
		/// </summary>
		private List<Transform> OwnedElements()
		{
			List<Transform> tElements = new List<Transform>();
			AddOwnedElement(tElements, SceneElementType.UI, mUiRootTrans);
			AddOwnedElement(tElements, SceneElementType.Content, mContentRootTrans);
			AddOwnedElement(tElements, SceneElementType.Background, mBackgroundRootTrans);
			return tElements;
		}

		private void AddOwnedElement(List<Transform> pElements, SceneElementType pType, Transform pElement)
		{
			if (IsOwned(pType) && pElement != null)
			{
				pElements.Add(pElement);
			}
		}

		private void SetOwnedElementsActive(bool pActive)
		{
			foreach (Transform tElement in OwnedElements())
			{
				tElement.gameObject.SetActive(pActive);
			}
		}

		private static void MuteSounds(Transform pRoot, bool pMute)
		{
			AudioSource[] tSources = pRoot.GetComponentsInChildren<AudioSource>(true);
			foreach (AudioSource tSource in tSources)
			{
				tSource.mute = pMute;
			}
		}
		#endregion
	}
}

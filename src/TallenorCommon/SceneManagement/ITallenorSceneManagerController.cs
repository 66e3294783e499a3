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
	public interface ITallenorSceneManagerController
	{
		DragRecognizer GestureDragRecognizer { get; }
		FingerDownDetector GestureFingerDownRecognizer { get; }
		FingerUpDetector GestureFingerUpRecognizer { get; }
		PinchRecognizer GesturePinchRecognizer { get; }
		SwipeRecognizer GestureSwipeRecognizer { get; }
		TapRecognizer GestureTapRecognizer { get; }
		DragRecognizer GestureTwoFingerDragRecognizer { get; }
		bool IsReadyForSceneExit { get; }
		bool IsReadyForSceneInit { get; }
		bool IsReadyForScenePlay { get; }
		bool MusicIsOn { get; set; }
		void OnSceneDidEnter(TallenorSceneManagerBase pSceneManager);
		void OnSceneDidExit(TallenorSceneManagerBase pSceneManager);
		void OnSceneWillEnter(TallenorSceneManagerBase pSceneManager);
		void OnSceneWillExit(TallenorSceneManagerBase pSceneManager);
		Transform SceneBackgroundRootTrans { get; }
		Transform SceneContentRootTrans { get; }
		Camera SceneMainCamera { get; }
		Transform SceneUIRootTrans { get; }
	}
}

using UnityEngine;

namespace TallenorCommon.SceneManagement
{
	/// <summary>
	/// The owner of the scene managers: it creates them, lends them its roots, camera and gesture
	/// recognizers, and is told at each step of a scene's life.
	/// </summary>
	public interface ITallenorSceneManagerController
	{
		TapRecognizer GestureTapRecognizer { get; }
		DragRecognizer GestureDragRecognizer { get; }
		DragRecognizer GestureTwoFingerDragRecognizer { get; }
		PinchRecognizer GesturePinchRecognizer { get; }
		SwipeRecognizer GestureSwipeRecognizer { get; }
		FingerDownDetector GestureFingerDownRecognizer { get; }
		FingerUpDetector GestureFingerUpRecognizer { get; }

		Transform SceneUIRootTrans { get; }
		Transform SceneContentRootTrans { get; }
		Transform SceneBackgroundRootTrans { get; }
		Camera SceneMainCamera { get; }

		bool MusicIsOn { get; set; }

		bool IsReadyForSceneInit { get; }
		bool IsReadyForScenePlay { get; }
		bool IsReadyForSceneExit { get; }

		void OnSceneWillEnter(TallenorSceneManagerBase pSceneManager);
		void OnSceneDidEnter(TallenorSceneManagerBase pSceneManager);
		void OnSceneWillExit(TallenorSceneManagerBase pSceneManager);
		void OnSceneDidExit(TallenorSceneManagerBase pSceneManager);
	}
}

/*
 * Names five dialogue-tree events: actor speaking, options shown, and dialogue start, pause and
 * finish.
 */
namespace NodeCanvas.DialogueTrees{

	public enum DLGEvents{
		OnActorSpeaking,
		OnDialogueOptions,
		OnDialogueStarted,
		OnDialoguePaused,
		OnDialogueFinished,
	}
}

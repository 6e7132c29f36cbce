/*
 * Advances the boss fight through RoomHandler by stage: stages 1 and 2 start the next stage, stage
 * 3 wins, and any other value does nothing.
 */
using UnityEngine;

public class boss : MonoBehaviour {
	public void NextStage () {
		RoomHandler handler = FindObjectOfType<RoomHandler>();
		if (stage == 1){
			handler.BossBattleSecondStage();
		}
		else if (stage == 2){
			handler.BossBattleThirdStage();
		}
		else if (stage == 3){
			handler.TriggerWin();
		}
	}
	public int stage;
}

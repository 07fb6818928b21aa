using UnityEngine;

public class Game : MScene {

	public Vector3[] startPositions;	//under each side's serve

	int[] score = new int[2];

	void Awake () {
		float x = MApplication.instance.worldViewArea.width / 8;
		startPositions = new Vector3[] { new Vector3(-x, 0, 0), new Vector3(x, 0, 0) };

		Character character = GameObject.Find("character").GetComponent<Character>();
		BotController bot = GameObject.Find("bot").GetComponent<BotController>();
		character.side = MApplication.instance.profile.side;
		bot.side = 1 - character.side;
		character.transform.position = startPositions[character.side];
		bot.transform.position = startPositions[bot.side];
	}

	public void SetScore (int side) {
		score[side]++;
		getLabel("scoreLabel").text = score[0] + " : " + score[1];
	}
}

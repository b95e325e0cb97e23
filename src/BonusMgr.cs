/*
 * Each frame, a set shared flag is cleared and a random bonus of one or two cleaner or upgrade
 * items is granted, shown, and flagged for saving.
 */
using System;
using UnityEngine;

public class BonusMgr : MonoBehaviour
{
	// === Local public field === //
	public UISprite _icon;
	public UILabel _num;



	private void Start()
	{
	}

	private void Update()
	{
		if (GamePlayMgr.bonusAdspopChk)
		{
			// Clearing the flag first means each time it is raised grants exactly one bonus.
			GamePlayMgr.bonusAdspopChk = false;

			BonusResult();
		}
	}

	private void BonusResult()
	{
		// Integer Range excludes its maximum, so icon is 0 or 1 and num is 1 or 2.
		int icon = UnityEngine.Random.Range(0, 2);
		int num = UnityEngine.Random.Range(1, 3);

		if (icon == 0)
		{
			_icon.spriteName = "item_clear";
			_num.text = "X " + num.ToString();
			GM.item_Cleaner += num;

			DataManager.saveData = true;
		}
		else if (icon == 1)
		{
			_icon.spriteName = "item_upgrade";
			_num.text = "X " + num.ToString();
			GM.item_Upgrade += num;

			DataManager.saveData = true;
		}
	}
}

/*
 * Drives one stat bar, HP, SP or AP, chosen by matching the GameObject's name, including its
 * leading space, against three fixed names. Awake subscribes only to that bar's update and off
 * events plus the shared off, clear and shutdown events. Start reads the bar's colors from the
 * GameManager and works out the width that can fill. An update resizes the GUITexture's pixel
 * inset and sets its color from the fill fraction. An off event sets full width and then black at
 * alpha 0.2.
 */
using UnityEngine;
using System;

public class GUIBar : MonoBehaviour
{
	Color fullColor, emptyColor, offColor;
	private float alphaOff = 0.2f;
	private float barWidth;
	public float barWidthEmpty;

	private void Awake()
	{
		GameManager gm = (GameManager)GameObject.FindGameObjectWithTag("manager").GetComponent(typeof(GameManager));
		seeEnemyStats = gm.seeEnemyStats;

		// An object that matches none of the names still gets the shared subscriptions below.
		if (gameObject.name == hpBarName)
		{
			Messenger<int,int>.AddListener("gui stats hp", GUIChangeHP);
			Messenger.AddListener("gui stats hp off", GUIHPOff);
		}
		else if (gameObject.name == spBarName)
		{
			Messenger<int,int>.AddListener("gui stats sp", GUIChangeSP);
			Messenger.AddListener("gui stats sp off", GUISPOff);
		}
		else if (gameObject.name == apBarName)
		{
			Messenger<int,int>.AddListener("gui stats ap", GUIChangeAP);
			Messenger.AddListener("gui stats ap off", GUIAPOff);
		}

		Messenger.AddListener("gui stats off", GUIStatsOff);
		Messenger.AddListener("gui stats clear", GUIStatsClear);
		Messenger.AddListener("messengers off", MessengersOff);
	}

	private void MessengersOff()
	{
		// These checks must mirror Awake so the same delegates are removed.
		if (gameObject.name == hpBarName)
		{
			Messenger<int,int>.RemoveListener("gui stats hp", GUIChangeHP);
			Messenger.RemoveListener("gui stats hp off", GUIHPOff);
		}
		else if (gameObject.name == spBarName)
		{
			Messenger<int,int>.RemoveListener("gui stats sp", GUIChangeSP);
			Messenger.RemoveListener("gui stats sp off", GUISPOff);
		}
		else if (gameObject.name == apBarName)
		{
			Messenger<int,int>.RemoveListener("gui stats ap", GUIChangeAP);
			Messenger.RemoveListener("gui stats ap off", GUIAPOff);
		}
		
		Messenger.RemoveListener("gui stats off", GUIStatsOff);
		Messenger.RemoveListener("gui stats clear", GUIStatsClear);
		Messenger.RemoveListener("messengers off", MessengersOff);
	}

	private void Start()
	{
		GameManager gm = (GameManager)GameObject.FindGameObjectWithTag("manager").GetComponent(typeof(GameManager));

		if (gameObject.name == hpBarName)
		{
			fullColor = gm.lifeFullColor;
			emptyColor = gm.lifeEmptyColor;
			offColor = gm.barOffColor;
		}
		else if (gameObject.name == spBarName)
		{
			fullColor = gm.shieldFullColor;
			emptyColor = gm.shieldEmptyColor;
			offColor = gm.barOffColor;
		}
		else if (gameObject.name == apBarName)
		{
			fullColor = gm.energyFullColor;
			emptyColor = gm.energyEmptyColor;
			offColor = gm.barOffColor;
		}
		

		// barWidthEmpty is the width kept at zero fill and barWidth is the part that scales, e.g.
		// an inset width of 200 with barWidthEmpty 20 gives 180.
		barWidth = guiTexture.pixelInset.width - barWidthEmpty;
	}


	private static string hpBarName = " GUI Stats HP Bar";
	private static string spBarName = " GUI Stats SP Bar";
	private static string apBarName = " GUI Stats AP Bar";
	private bool seeEnemyStats;

	private void GUIStatsOff()
	{
		// Full width is restored first; Color.clear then makes the color black, and GUIStatsClear
		// raises its alpha to 0.2.
		BarChange (100, 100);
		guiTexture.color = Color.clear;
		GUIStatsClear();
	}

	private void GUIChangeHP(int amount, int maxAmount)
	{
		BarChange (amount, maxAmount);
	}

	private void GUIHPOff()
	{
		BarChange (100, 100);
		guiTexture.color = Color.clear;
		GUIStatsClear();
	}

	private void GUIChangeSP(int amount, int maxAmount)
	{
		BarChange (amount, maxAmount);
	}
	
	private void GUISPOff()
	{
		BarChange (100, 100);
		guiTexture.color = Color.clear;
		GUIStatsClear();
	}
	

	private void GUIChangeAP(int amount, int maxAmount)
	{
		BarChange (amount, maxAmount);
	}
	
	private void GUIAPOff()
	{
		BarChange (100, 100);
		guiTexture.color = Color.clear;
		GUIStatsClear();
	}

	private void BarChange(int amount, int maxAmount)
	{
		GUITexture gui = gameObject.guiTexture;
		float hp = Convert.ToSingle(amount);
		float maxHP = Convert.ToSingle(maxAmount);
		// frame is the fill fraction, e.g. 30 of 120 gives 0.25 and a width of 0.25 * 180 + 20 =
		// 65. It is not clamped, and a maxAmount of 0 gives infinity or NaN.
		float frame = hp / maxHP;
		
		// The color comes from Colorx.Slerp between the empty and full colors at frame, so it
		// reaches fullColor at frame 1.
		gui.color = Colorx.Slerp(emptyColor, fullColor, frame);
		gui.pixelInset = new Rect(gui.pixelInset.x, gui.pixelInset.y, frame * barWidth + barWidthEmpty, gui.pixelInset.height);
	}

	private void GUIStatsClear()
	{
		// Keeps the red, green and blue values and only sets alpha to alphaOff, 0.2.
		guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, alphaOff);
	}

}

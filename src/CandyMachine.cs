using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Spawns the random sweets for each stage into the active jar and keeps a decorative stack of
/// sweets falling in the background.
/// </summary>
public class CandyMachine : MonoBehaviour
{
	private void Awake()
	{
		// Minus one is Unity's SleepTimeout.NeverSleep, so the screen stays on while the player
		// only tilts the phone.
		Screen.sleepTimeout = -1;
	}

	private void Start()
	{
		this.SetStages(0);
	}

	/// <summary>
	/// Restores the jar id that CreateForStack saved, and sets forsc to -1 so a running
	/// SweetForStack loop stops at its next check.
	/// </summary>
	public void CreateForRestart()
	{
		this.forsc = -1;
		switch (this.prejar)
		{
		case 1:
			CandyMachine.jarId = 1;
			break;
		case 2:
			CandyMachine.jarId = 2;
			break;
		}
	}

	public void CreateForStack()
	{
		this.SetStages(1);
		this.prejar = CandyMachine.jarId;
		// Jar 0 makes SetStages(1) above place the stage in the first jar; the real id is kept in
		// prejar.
		CandyMachine.jarId = 0;
		base.transform.localPosition = new Vector3(0f, 400f, 0f);
		base.StartCoroutine(this.SweetForStack());
	}

	private IEnumerator SweetForStack()
	{
		// Both limits are 28, so this is a shuffled draw of all 28 distinct sweet ids, one of
		// each.
		int[] values = this.GetIdArray(28, 28);
		this.forsc = values.Length;
		while (this.forsc > 0)
		{
			this.forsc--;
			this.Stuck(values[this.forsc]);
			int mt = UnityEngine.Random.Range(80, 240);
			// Waits 0.8 to 2.4 seconds between drops, for example 150 gives 1.5 seconds.
			yield return new WaitForSeconds(0.01f * (float)mt);
		}
		yield break;
	}

	private void Stuck(int value)
	{
		Transform transform = UnityEngine.Object.Instantiate<Transform>(this.items[value], new Vector3(0f, 0f, 0f), Quaternion.identity);
		transform.parent = this.stack;
		int num = UnityEngine.Random.Range(-240, 240);
		transform.localPosition = new Vector3((float)num, 400f, 0f);
		// The same random value sets the x offset and all three angles, so position and spin
		// always vary together.
		transform.eulerAngles = new Vector3((float)num, (float)num, (float)num);
		transform.name = "value";
		transform.gameObject.SetActive(true);
	}

	public void StackGone()
	{
		foreach (object obj in this.stack)
		{
			UnityEngine.Object.Destroy(((Transform)obj).gameObject);
		}
	}

	private void CreateCandies()
	{
		// Ids are unique and only 28 exist, so larger counts reuse them; with 50 sweets the 28 ids
		// repeat once and then 22 of them again.
		int num = CandyMachine.candyCount;
		if (num > 28)
		{
			num = 28;
		}
		int[] idArray = this.GetIdArray(num, 28);
		int num2 = 0;
		for (int i = 0; i < CandyMachine.candyCount; i++)
		{
			this.CreateItem(idArray[num2]);
			num2++;
			if (num2 >= idArray.Length)
			{
				num2 = 0;
			}
		}
	}

	private void CreateItem(int value)
	{
		Transform transform = UnityEngine.Object.Instantiate<Transform>(this.items[value], new Vector3(0f, 0f, 0f), Quaternion.identity);
		transform.parent = this.jars[CandyMachine.jarId];
		transform.position = this.point.position;
		transform.eulerAngles = new Vector3(0f, 0f, 0f);
		transform.name = "value";
		transform.gameObject.SetActive(true);
		// Turns the machine by 60 degrees per sweet, so the drop point moves round and sweets do
		// not land on one spot.
		base.transform.localEulerAngles += new Vector3(0f, 60f, 0f);
	}

	/// <summary>
	/// Returns vlim distinct ids below rlim, and the first four are always below 8. vlim above
	/// rlim, or above 8 when rlim is small, never ends, since a fresh value must be found.
	/// </summary>
	private int[] GetIdArray(int vlim, int rlim)
	{
		int[] array = new int[vlim];
		for (int i = 0; i < array.Length; i++)
		{
			if (i < 4)
			{
				array[i] = UnityEngine.Random.Range(0, 8);
			}
			else
			{
				array[i] = UnityEngine.Random.Range(0, rlim);
			}
			for (int j = 0; j < i; j++)
			{
				if (array[i] == array[j])
				{
					// Any clash steps i back so the slot is drawn again; more than one clash still
					// sends it back only to a slot that is redrawn.
					i--;
				}
			}
		}
		return array;
	}

	private void FirstJar()
	{
		foreach (object obj in this.jars[1])
		{
			UnityEngine.Object.Destroy(((Transform)obj).gameObject);
		}
		CandyMachine.jarId = 1;
		if (!this.onJars[0].gameObject.activeSelf)
		{
			this.onJars[0].gameObject.SetActive(true);
		}
		base.transform.localPosition = new Vector3(-2000f, 0f, 0f);
		this.CreateCandies();
	}

	private void SecondJar()
	{
		foreach (object obj in this.jars[2])
		{
			UnityEngine.Object.Destroy(((Transform)obj).gameObject);
		}
		CandyMachine.jarId = 2;
		if (!this.onJars[1].gameObject.activeSelf)
		{
			this.onJars[1].gameObject.SetActive(true);
		}
		base.transform.localPosition = new Vector3(-4000f, 0f, 0f);
		this.CreateCandies();
	}

	/// <summary>
	/// Stage 0 fills jar 0 with 20 sweets and has no timer. Stages 1 to 29 set a fixed time and
	/// count, and later stages take one second off 60 each time, down to 30, with 50 sweets.
	/// </summary>
	public void SetStages(int id)
	{
		switch (id)
		{
		case 0:
			CandyMachine.candyCount = 20;
			CandyMachine.jarId = 0;
			this.CreateCandies();
			return;
		case 1:
			MeHands.zoneTime = 20;
			CandyMachine.candyCount = 10;
			break;
		case 2:
			MeHands.zoneTime = 20;
			CandyMachine.candyCount = 14;
			break;
		case 3:
			MeHands.zoneTime = 20;
			CandyMachine.candyCount = 17;
			break;
		case 4:
			MeHands.zoneTime = 20;
			CandyMachine.candyCount = 20;
			break;
		case 5:
			MeHands.zoneTime = 20;
			CandyMachine.candyCount = 22;
			break;
		case 6:
			MeHands.zoneTime = 25;
			CandyMachine.candyCount = 26;
			break;
		case 7:
			MeHands.zoneTime = 25;
			CandyMachine.candyCount = 28;
			break;
		case 8:
			MeHands.zoneTime = 30;
			CandyMachine.candyCount = 29;
			break;
		case 9:
			MeHands.zoneTime = 30;
			CandyMachine.candyCount = 30;
			break;
		case 10:
			MeHands.zoneTime = 30;
			CandyMachine.candyCount = 31;
			break;
		case 11:
			MeHands.zoneTime = 30;
			CandyMachine.candyCount = 32;
			break;
		case 12:
			MeHands.zoneTime = 40;
			CandyMachine.candyCount = 33;
			break;
		case 13:
			MeHands.zoneTime = 40;
			CandyMachine.candyCount = 34;
			break;
		case 14:
			MeHands.zoneTime = 40;
			CandyMachine.candyCount = 35;
			break;
		case 15:
			MeHands.zoneTime = 40;
			CandyMachine.candyCount = 36;
			break;
		case 16:
			MeHands.zoneTime = 40;
			CandyMachine.candyCount = 37;
			break;
		case 17:
			MeHands.zoneTime = 45;
			CandyMachine.candyCount = 38;
			break;
		case 18:
			MeHands.zoneTime = 45;
			CandyMachine.candyCount = 39;
			break;
		case 19:
			MeHands.zoneTime = 45;
			CandyMachine.candyCount = 40;
			break;
		case 20:
			MeHands.zoneTime = 45;
			CandyMachine.candyCount = 41;
			break;
		case 21:
			MeHands.zoneTime = 50;
			CandyMachine.candyCount = 42;
			break;
		case 22:
			MeHands.zoneTime = 50;
			CandyMachine.candyCount = 43;
			break;
		case 23:
			MeHands.zoneTime = 50;
			CandyMachine.candyCount = 44;
			break;
		case 24:
			MeHands.zoneTime = 60;
			CandyMachine.candyCount = 45;
			break;
		case 25:
			MeHands.zoneTime = 60;
			CandyMachine.candyCount = 46;
			break;
		case 26:
			MeHands.zoneTime = 60;
			CandyMachine.candyCount = 47;
			break;
		case 27:
			MeHands.zoneTime = 60;
			CandyMachine.candyCount = 48;
			break;
		case 28:
			MeHands.zoneTime = 60;
			CandyMachine.candyCount = 49;
			break;
		case 29:
			MeHands.zoneTime = 60;
			CandyMachine.candyCount = 50;
			// Resets the counter so stage 30 gives 59 seconds, stage 31 gives 58, and the floor of
			// 30 is reached at stage 59.
			this.hardStage = 0;
			break;
		default:
			this.hardStage++;
			MeHands.zoneTime = 60 - this.hardStage;
			if (MeHands.zoneTime < 30)
			{
				MeHands.zoneTime = 30;
			}
			CandyMachine.candyCount = 50;
			break;
		}
		// Jars 1 and 2 take turns, so each stage refills the jar the last stage did not use; the
		// other jar's sweets stay in place.
		switch (CandyMachine.jarId)
		{
		case 0:
		case 2:
			this.FirstJar();
			return;
		case 1:
			this.SecondJar();
			return;
		default:
			return;
		}
	}

	public Transform[] items;

	public Transform point;

	public Transform[] jars;

	public Transform[] onJars;

	public Material nocycle;

	public Transform stack;

	private int prejar;

	private int forsc;

	public static int candyCount;

	private int hardStage;

	public static int jarId = 0;
}

/*
 * Fills jars with randomly chosen candy prefabs and sets each stage's candy count and
 * MeHands.zoneTime. SetStages picks the numbers and then alternates between jars 1 and 2 through
 * FirstJar and SecondJar, which clear that jar, shift the machine sideways and call CreateCandies.
 * The static jarId carries the current jar to CreateItem and to the next call. CreateForStack
 * starts a separate timed drop of candies into stack, which CreateForRestart halts.
 */
using System;
using System.Collections;
using UnityEngine;

public class CandyMachine : MonoBehaviour
{
	private void Awake()
	{
		// The screen stays on while the player only tilts the phone.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	private void Start()
	{
		// Stage 0 fills jar 0 with 20 candies and leaves MeHands.zoneTime untouched.
		this.SetStages(0);
	}

	/// <summary>
	/// Restores the jar id that CreateForStack saved, and sets stackLeft to -1 so a running
	/// SweetForStack loop stops at its next check.
	/// </summary>
	public void CreateForRestart()
	{
		this.stackLeft = -1;
		// Any saved value other than 1 or 2 leaves jarId as it is.
		switch (this.savedJarId)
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
		// Refills jar 1 or 2 with 10 candies, the jar being chosen from the jarId current at this
		// call.
		this.SetStages(1);
		this.savedJarId = CandyMachine.jarId;
		// Jar 0 makes SetStages(1) above place the stage in the first jar; the real id is kept in
		// savedJarId.
		CandyMachine.jarId = 0;
		base.transform.localPosition = new Vector3(0f, 400f, 0f);
		base.StartCoroutine(this.SweetForStack());
	}

	private IEnumerator SweetForStack()
	{
		// With count equal to range this is every id 0–27 once in random order; the loop reads
		// from the end, so the last four spawned are all ids below 8.
		int[] values = this.GetIdArray(28, 28);
		this.stackLeft = values.Length;
		while (this.stackLeft > 0)
		{
			this.stackLeft--;
			this.StackItem(values[this.stackLeft]);
			// Waits 0.80 to 2.39 seconds, since integer Random.Range excludes 240.
			yield return new WaitForSeconds(0.01f * UnityEngine.Random.Range(80, 240));
		}
		yield break;
	}

	private void StackItem(int value)
	{
		Transform sweet = UnityEngine.Object.Instantiate<Transform>(this.items[value], new Vector3(0f, 0f, 0f), Quaternion.identity);
		sweet.parent = this.stack;
		// One value sets both the sideways spawn position and all three rotation angles.
		int offset = UnityEngine.Random.Range(-240, 240);
		sweet.localPosition = new Vector3(offset, 400f, 0f);
		sweet.eulerAngles = new Vector3(offset, offset, offset);
		sweet.name = "value";
		sweet.gameObject.SetActive(true);
	}

	public void StackGone()
	{
		foreach (Transform sweet in this.stack)
		{
			UnityEngine.Object.Destroy(sweet.gameObject);
		}
	}

	private void CreateCandies()
	{
		// For example, candyCount 50 uses 28 distinct ids, and candies 29 to 50 reuse the first 22
		// of them in order.
		int idCount = CandyMachine.candyCount;
		if (idCount > 28)
		{
			idCount = 28;
		}
		int[] idArray = this.GetIdArray(idCount, 28);
		int idIndex = 0;
		for (int i = 0; i < CandyMachine.candyCount; i++)
		{
			this.CreateItem(idArray[idIndex]);
			idIndex++;
			if (idIndex >= idArray.Length)
			{
				idIndex = 0;
			}
		}
	}

	private void CreateItem(int value)
	{
		Transform sweet = UnityEngine.Object.Instantiate<Transform>(this.items[value], new Vector3(0f, 0f, 0f), Quaternion.identity);
		sweet.parent = this.jars[CandyMachine.jarId];
		sweet.position = this.point.position;
		sweet.eulerAngles = new Vector3(0f, 0f, 0f);
		sweet.name = "value";
		sweet.gameObject.SetActive(true);
		// Each candy turns the machine 60 degrees about y, a full turn every six candies.
		base.transform.localEulerAngles += new Vector3(0f, 60f, 0f);
	}

	/// <summary>
	/// Returns count distinct ids below range, and the first four are always below 8. count above
	/// range, or above 8 when range is small, never ends, since a fresh value must be found.
	/// </summary>
	private int[] GetIdArray(int count, int range)
	{
		int[] array = new int[count];
		for (int i = 0; i < array.Length; i++)
		{
			if (i < 4)
			{
				array[i] = UnityEngine.Random.Range(0, 8);
			}
			else
			{
				array[i] = UnityEngine.Random.Range(0, range);
			}
			for (int j = 0; j < i; j++)
			{
				if (array[i] == array[j])
				{
					// Stepping i back makes the outer loop draw this slot again, so the last slots
					// of a 28-of-28 call may take many draws.
					i--;
				}
			}
		}
		return array;
	}

	private void FirstJar()
	{
		foreach (Transform sweet in this.jars[1])
		{
			UnityEngine.Object.Destroy(sweet.gameObject);
		}
		CandyMachine.jarId = 1;
		if (!this.onJars[0].gameObject.activeSelf)
		{
			this.onJars[0].gameObject.SetActive(true);
		}
		// The machine's x offset is -2000 for jar 1 and -4000 for jar 2.
		base.transform.localPosition = new Vector3(-2000f, 0f, 0f);
		this.CreateCandies();
	}

	private void SecondJar()
	{
		foreach (Transform sweet in this.jars[2])
		{
			UnityEngine.Object.Destroy(sweet.gameObject);
		}
		CandyMachine.jarId = 2;
		if (!this.onJars[1].gameObject.activeSelf)
		{
			this.onJars[1].gameObject.SetActive(true);
		}
		base.transform.localPosition = new Vector3(-4000f, 0f, 0f);
		this.CreateCandies();
	}

	public void SetStages(int id)
	{
		// Ids 1–29 come from the table, with zoneTime rising from 20 to 60 and candyCount from 10
		// to 50; any other id keeps 50 candies and cuts zoneTime by one per call.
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
			this.hardStage = 0;
			break;
		default:
			// For example, the first call after stage 29 gives 59, and the 30th and later calls
			// stay at 30.
			this.hardStage++;
			MeHands.zoneTime = 60 - this.hardStage;
			if (MeHands.zoneTime < 30)
			{
				MeHands.zoneTime = 30;
			}
			CandyMachine.candyCount = 50;
			break;
		}
		// Jar 0 or 2 moves to jar 1 and jar 1 moves to jar 2; any other jarId creates nothing.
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

	/// <summary>
	/// Candy prefabs by id; ids reach 27, so 28 entries are needed.
	/// </summary>
	public Transform[] items;

	public Transform point;

	public Transform[] jars;

	public Transform[] onJars;

	public Material nocycle;

	public Transform stack;

	private int savedJarId;

	/// <summary>
	/// -1 is the stop signal set by CreateForRestart.
	/// </summary>
	private int stackLeft;

	public static int candyCount;

	private int hardStage;

	public static int jarId = 0;
}

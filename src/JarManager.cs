/*
 * Tilts and shakes a jar from device motion, with the arrow keys and the B key driving the same
 * moves. gameState decides what FixedUpdate does: 1 during play, 2 after GameOver while the jar
 * turns toward endPoint, and 0 or 4 otherwise. EnableGyro, reached through CoverOpened, picks
 * gyroscope or accelerometer readings and records the tilt reference. GameOver, WaitContinue and
 * MeContinue switch the state and the jarhead child's visibility.
 */
using System.Collections;
using UnityEngine;

public class JarManager : MonoBehaviour
{
	private void OnEnable()
	{
		this.gameState = 0;
		// Needs a child named exactly jarhead, which is shown again each time the jar is enabled.
		if (!base.transform.Find("jarhead").gameObject.activeSelf)
		{
			base.transform.Find("jarhead").gameObject.SetActive(true);
		}
		base.transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	public void SetCover()
	{
		this.OpenCover();
	}

	public void OpenCover()
	{
		base.transform.Find("jarhead").gameObject.GetComponent<Animator>().Play("open");
	}

	public void CoverOpened()
	{
		this.EnableGyro();
	}

	public void GameOver()
	{
		base.transform.Find("jarhead").gameObject.GetComponent<MeshRenderer>().enabled = true;
		base.transform.Find("jarhead").gameObject.SetActive(true);
		// DisableGyro's state 4 is overridden by 2 on the next line, the state in which
		// FixedUpdate turns toward endPoint.
		this.DisableGyro();
		this.gameState = 2;
		base.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
	}

	public void WaitContinue()
	{
		this.gameState = 4;
		base.transform.Find("jarhead").gameObject.GetComponent<MeshRenderer>().enabled = false;
		base.transform.Find("jarhead").gameObject.SetActive(true);
	}

	public void MeContinue()
	{
		base.transform.Find("jarhead").gameObject.SetActive(false);
		base.transform.Find("jarhead").gameObject.GetComponent<MeshRenderer>().enabled = true;
		// Play resumes with the existing tilt reference, without calling EnableGyro.
		this.gameState = 1;
	}

	public void EnableGyro()
	{
		// Without an enabled gyroscope the accelerometer is used: its z is the front tilt
		// reference, and the last reading is kept to measure shake.
		if (!Input.gyro.enabled)
		{
			this.badDevice = 1;
		}
		else
		{
			this.badDevice = 0;
		}
		this.gameState = 1;
		if (this.badDevice == 1)
		{
			this.tiltReference = Input.acceleration.z;
			this.lastAcceleration = Input.acceleration;
		}
		else
		{
			this.tiltReference = Input.gyro.gravity.y;
		}
		// Both history slots start at the reference, so it stays unchanged until the third
		// refresh, 60 fixed steps in.
		this.gyroValues = new float[2];
		this.gyroValues[0] = this.tiltReference;
		this.gyroValues[1] = this.gyroValues[0];
	}

	private IEnumerator SaveBackend()
	{
		while (this.gameState == 1)
		{
			yield return new WaitForSeconds(1f);
		}
		yield break;
	}

	public void DisableGyro()
	{
		this.gameState = 4;
	}

	private void FixedUpdate()
	{
		if (Input.GetKey(KeyCode.RightArrow))
		{
			base.transform.rotation = Quaternion.Slerp(base.transform.rotation, this.pright.rotation, Time.deltaTime);
		}
		else if (Input.GetKey(KeyCode.LeftArrow))
		{
			base.transform.rotation = Quaternion.Slerp(base.transform.rotation, this.pleft.rotation, Time.deltaTime);
		}
		else if (Input.GetKey(KeyCode.UpArrow))
		{
			base.transform.rotation = Quaternion.Slerp(base.transform.rotation, this.pfront.rotation, Time.deltaTime);
		}
		else if (Input.GetKey(KeyCode.DownArrow))
		{
			base.transform.rotation = Quaternion.Slerp(base.transform.rotation, this.pback.rotation, Time.deltaTime);
		}
		// B sets up a shake, but the jar only moves toward it while gameState is 1.
		if (Input.GetKeyDown(KeyCode.B))
		{
			this.shakePoint.localPosition = new Vector3(20f, 100f, 0f);
			this.shakeState = 1;
			this.shakeSpd = 400f;
		}
		if (this.gameState == 1)
		{
			float sideTilt = 0f;
			float frontTilt = 0f;
			float shakeForce = 0f;
			float shakeHeight = 0f;
			if (this.badDevice == 1)
			{
				sideTilt = Input.acceleration.x * 10f;
				frontTilt = (Input.acceleration.z - this.tiltReference) * 10f;
				// Shake strength here is the change since the last step; above 0.7 the height is
				// -y*80 within ±150, so y of -2.5 gives 200, clamped to 150.
				shakeForce = Vector3.Distance(Input.acceleration, this.lastAcceleration);
				this.lastAcceleration = Input.acceleration;
				if (this.shakeState == 0 && shakeForce > 0.7f)
				{
					shakeHeight = -Input.acceleration.y * 80f;
					if (shakeHeight > 0f)
					{
						if (shakeHeight > 150f)
						{
							shakeHeight = 150f;
						}
					}
					else if (shakeHeight < 0f && shakeHeight < -150f)
					{
						shakeHeight = -150f;
					}
					this.shakePoint.localPosition = new Vector3(0f, shakeHeight, 0f);
					this.shakeState = 1;
					this.shakeSpd = 400f;
				}
			}
			else
			{
				sideTilt = Input.gyro.gravity.x * 10f;
				frontTilt = (Input.gyro.gravity.y - this.tiltReference) * 10f;
				shakeForce = Mathf.Abs(Input.gyro.userAcceleration.y);
				// Gyro shakes need |userAcceleration.y| above 1; height is -y*120 within -150 to
				// 160, so y of -1.5 gives 180, clamped to 160.
				if (this.shakeState == 0 && shakeForce > 1f)
				{
					shakeHeight = -Input.gyro.userAcceleration.y * 120f;
					if (shakeHeight > 0f)
					{
						if (shakeHeight > 160f)
						{
							shakeHeight = 160f;
						}
					}
					else if (shakeHeight < 0f && shakeHeight < -150f)
					{
						shakeHeight = -150f;
					}
					float x = Input.gyro.userAcceleration.x * 20f;
					this.shakePoint.localPosition = new Vector3(x, shakeHeight, 0f);
					this.shakeState = 1;
					this.shakeSpd = 400f;
				}
			}
			// Scaling readings by 10 makes the 0.5 dead zone 0.05 of gravity, and stronger tilt
			// turns faster: gravity.x of 0.3 gives a fraction of 3 times the step time.
			if (sideTilt > 0.5f)
			{
				base.transform.rotation = Quaternion.Slerp(base.transform.rotation, this.pright.rotation, Time.deltaTime * sideTilt);
			}
			else if (sideTilt < -0.5f)
			{
				sideTilt = Mathf.Abs(sideTilt);
				base.transform.rotation = Quaternion.Slerp(base.transform.rotation, this.pleft.rotation, Time.deltaTime * sideTilt);
			}
			if (frontTilt < -0.5f)
			{
				frontTilt = Mathf.Abs(frontTilt);
				base.transform.rotation = Quaternion.Slerp(base.transform.rotation, this.pback.rotation, Time.deltaTime * frontTilt);
			}
			else if (frontTilt > 0.5f)
			{
				base.transform.rotation = Quaternion.Slerp(base.transform.rotation, this.pfront.rotation, Time.deltaTime * frontTilt);
			}
			// Speed starts at 400 and grows by 80 per step to 960, reached seven steps on; within
			// 10 units the jar heads back to zeroPoint at 700.
			if (this.shakeState == 1)
			{
				base.transform.position = Vector3.MoveTowards(base.transform.position, this.shakePoint.position, Time.deltaTime * this.shakeSpd);
				if (this.shakeSpd < 960f)
				{
					this.shakeSpd += 80f;
				}
				if (Vector3.Distance(base.transform.position, this.shakePoint.position) < 10f)
				{
					this.shakeState = 2;
					this.shakeSpd = 700f;
					// More than 10 children under sinj plays the shaking clip; otherwise the
					// source plays its own clip.
					if (this.sinj.childCount > 10)
					{
						this.shakeSfx.PlayOneShot(this.shaking);
					}
					else
					{
						this.shakeSfx.Play();
					}
				}
			}
			else if (this.shakeState == 2)
			{
				base.transform.position = Vector3.MoveTowards(base.transform.position, this.zeroPoint.position, Time.deltaTime * this.shakeSpd);
				if (Vector3.Distance(base.transform.position, this.zeroPoint.position) < 10f)
				{
					this.shakeState = 0;
					this.shakeSpd = 0f;
				}
			}
			// Every 20 steps the reference takes the older of two saved readings, so it lags 40 to
			// 60 steps behind and a held front tilt fades once it catches up.
			this.gycounter++;
			if (this.gycounter >= 20)
			{
				if (this.gyroValues != null)
				{
					this.tiltReference = this.gyroValues[1];
					this.gyroValues[1] = this.gyroValues[0];
					if (this.badDevice == 1)
					{
						this.gyroValues[0] = Input.acceleration.z;
					}
					else
					{
						this.gyroValues[0] = Input.gyro.gravity.y;
					}
				}
				this.gycounter = 0;
				return;
			}
		}
		else if (this.gameState == 2)
		{
			base.transform.rotation = Quaternion.Slerp(base.transform.rotation, this.endPoint.rotation, Time.deltaTime * 6f);
		}
	}

	public Transform pright;

	public Transform pleft;

	public Transform pback;

	public Transform pfront;

	public Transform shakePoint;

	public Transform zeroPoint;

	public Transform endPoint;

	public Transform sinj;

	public AudioSource shakeSfx;

	public AudioClip shaking;

	private Vector3 gyrodef;

	private Vector3 lastAcceleration;

	/// <summary>
	/// 0 after enable, 1 playing, 2 game over, 4 set by DisableGyro and WaitContinue.
	/// </summary>
	private int gameState;

	private float backend;

	private float shakeSpd;

	private int badDevice;

	/// <summary>
	/// 0 idle, 1 moving to shakePoint, 2 returning to zeroPoint.
	/// </summary>
	private int shakeState;

	private int gycounter;

	private int gycotimer;

	private float[] gyroValues;

	private float tiltReference = -10f;
}

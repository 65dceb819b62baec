/*
 * Drives a Rigidbody boat each frame from horizontal and vertical input and a brake button, or
 * from zero input with the brake held when control is off. Vertical input ramps MovementSpeed
 * toward a forward cap or a scaled reverse cap, while no input or braking decays it to zero.
 * MovementSpeed is applied as a horizontal velocity change along the boat's forward only while the
 * body is below a height limit. The same value sets steering torque, engine pitch and volume, wake
 * particles and fire dust emission. Tilts past a set angle from world up are undone by restoring
 * the last accepted rotation.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[RequireComponent(typeof(Rigidbody))]
public class DW_BoatController : MonoBehaviour
{
	public Transform body;

	private Rigidbody rigid;

	/// <summary>
	/// Fetches the Rigidbody on first access and caches it; RequireComponent ensures one exists.
	/// </summary>
	public Rigidbody Rigid
	{
		get
		{
			if (rigid == null)
			{ rigid = this.gameObject.GetComponent<Rigidbody>(); }
			return rigid;
		}
	}

	/// <summary>
	/// Last Euler rotation that was within maxAngleOffsetWithUp of world up, restored whenever the
	/// body tilts further.
	/// </summary>
	public Vector3 currentOldRotation;
	public Vector3 currentPosition;
	public float currentVelocityValue;
	public float speedPercent;

	public bool canControl = true;

	public float maxRigidbodyVelocity;

	/// <summary>
	/// the maximum between velocity of rigidbody and velocity of MovementSpeed
	/// </summary>
	public float maxMovementSpeedVelocityOffset = 5f;

	/// <summary>
	/// MovementSpeed between (simulation speed of this instance)
	/// </summary>
	public float MovementSpeed = 1400f;/// <summary>
									   /// the relative velocity impact factor
									   /// </summary>

	public float deathHitRelativeVelocity = 10f;

	/// <summary>
	/// Only y is read here: the forward push and full steering torque apply only while the body is
	/// below it.
	/// </summary>
	public Vector2 boatNormalPositionHeighLimit = new Vector2(-3, 0.25f);

	public float minHitSoundSpeed = 2;

	public float movementSpeedMax = 100;

	public float backwardSpeedMaxScale = 0.5f;

	public float moveAddSpeed = 10;

	public float motodir;

	public float ctrldir;

	public float RotationSpeed = 20;

	public float minRoatationMoveSpeed = 1;

	public float onBrakeMotorScale = 1;

	public float normalBrakeTorqueMotorScale = 1;

	public bool onBrakeState = false;
	private float brakeAdvance;

	public AudioSource motosound;

	public float resetSpeedTime;

	public float maxPitch = 1.5f;

	public float lowPitch = 0.5f;

	public float addPitchSpeed = 1;

	public Vector3 soundVolumnConfigure = new Vector3(0.8f, 1.2f, 2);

	public Vector2 startLiftLimit;

	public ParticleSystem[] waterWaveTrail;

	public ParticleSystem waterWaveBack;

	public ParticleEmitter[] fireDusts;

	public float[] waterWavTrailStartSpeed = new float[] { -0.6f, -0.6f };

	public float maxAngleOffsetWithUp = 45;
	// Use this for initialization
	void Awake()
	{
		// Replaces any inspector-assigned body, so all position, rotation and forward checks use
		// this object's own transform.
		body = this.transform;
	}

	void Start()
	{
		if (motosound != null)
		{
			// The engine loop is started at pitch 0, and only when the mixer volume is nonzero.
			if (PersistentAudioSettings.MixerVolume != 0)
			{
				motosound.Play();
				motosound.pitch = 0;
			}
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (canControl)
		{
			ctrldir = CrossPlatformInputManager.GetAxis("Horizontal");
			motodir = CrossPlatformInputManager.GetAxis("Vertical");
			onBrakeState = CrossPlatformInputManager.GetButton("Jump");
		}
		else
		{ ctrldir = 0; motodir = 0; onBrakeState = true; }

		if (motosound != null)
		{
			if (TimeManager.scale == 0)
			{
				motosound.volume = 0;
			}
		}

		// Engine drive happens only with nonzero vertical input and the brake released; otherwise
		// the speed decays.
		if (!Mathf.Approximately(motodir, 0) && !onBrakeState)
		{
			currentVelocityValue = Rigid.velocity.magnitude;
			if (motodir > 0)
			{
				if (MovementSpeed <= movementSpeedMax)
				{
					MovementSpeed += motodir * moveAddSpeed * Time.deltaTime;
				}

				// If the target speed leads actual velocity by more than the offset while the boat
				// is nearly at rest, it resets to the offset, e.g. 1400 with offset 5 becomes 5.
				if (MovementSpeed - currentVelocityValue > maxMovementSpeedVelocityOffset)
				{ if (Rigid.velocity.magnitude < 0.01f) MovementSpeed = maxMovementSpeedVelocityOffset; }

				// Above the cap the speed sinks back at a fifth of the acceleration rate rather
				// than being clamped.
				if (MovementSpeed >= movementSpeedMax)
				{
					MovementSpeed -= motodir * moveAddSpeed * 0.2f * Time.deltaTime;
				}
				if (motosound != null)
				{
				if (motosound.pitch < maxPitch)
				{ motosound.pitch += addPitchSpeed * Time.deltaTime; }
				else
				{ motosound.pitch -= addPitchSpeed * 0.2f * Time.deltaTime; }

				motosound.volume = Mathf.MoveTowards(motosound.volume, soundVolumnConfigure.x, soundVolumnConfigure.z * Time.deltaTime);
				}
			}
			if (motodir < 0)
			{
				// The reverse limit is movementSpeedMax scaled by backwardSpeedMaxScale, e.g. 100
				// * 0.5 gives -50.
				if (MovementSpeed >= -movementSpeedMax * backwardSpeedMaxScale)
				{
					MovementSpeed += motodir * moveAddSpeed * Time.deltaTime;
				}

				if (-MovementSpeed - Rigid.velocity.magnitude > maxMovementSpeedVelocityOffset)
				{ if (Rigid.velocity.magnitude < 0.01f) MovementSpeed = -maxMovementSpeedVelocityOffset; }

				if (MovementSpeed <= -movementSpeedMax * backwardSpeedMaxScale)
				{
					MovementSpeed -= motodir * moveAddSpeed * 0.2f * Time.deltaTime;
				}
				if (motosound != null)
				{
				if (motosound.pitch > lowPitch)
				{ motosound.pitch -= addPitchSpeed * Time.deltaTime; }
				else { motosound.pitch = lowPitch; }
				motosound.volume = Mathf.MoveTowards(motosound.volume, soundVolumnConfigure.y, soundVolumnConfigure.z * Time.deltaTime);
				}
			}
		}
		else
		{
			if (onBrakeState)
			{
				// Braking decays speed, pitch and volume at the normal rate plus the brake scale,
				// e.g. 1 + 1 makes them fall twice as fast.
				brakeAdvance = normalBrakeTorqueMotorScale + onBrakeMotorScale;
				if (Rigid.velocity.magnitude > minRoatationMoveSpeed)
				{
					// Pushes against current velocity only while moving faster than
					// minRoatationMoveSpeed.
					Rigid.AddForce(-Rigid.velocity.normalized * onBrakeMotorScale * moveAddSpeed * Time.deltaTime, ForceMode.VelocityChange);
				}
			}
			else
			{ brakeAdvance = normalBrakeTorqueMotorScale; }
			MovementSpeed = Mathf.MoveTowards(MovementSpeed, 0, moveAddSpeed * Time.deltaTime * brakeAdvance);
			if (motosound != null)
			{
			motosound.pitch = Mathf.MoveTowards(motosound.pitch, 0, addPitchSpeed * Time.deltaTime * brakeAdvance);

			motosound.volume =
				Mathf.MoveTowards(motosound.volume, 0, soundVolumnConfigure.z * Time.deltaTime * brakeAdvance);
			}
		}

		if (body.position.y < boatNormalPositionHeighLimit.y)
		{
			// Forward is flattened to the horizontal plane, so the push never lifts or sinks the
			// boat.
			Vector3 dirVelocity = new Vector3(body.forward.x, 0, body.forward.z) * MovementSpeed;
			Rigid.AddForce(dirVelocity * Time.deltaTime, ForceMode.VelocityChange);
		}

		// When tilt from world up reaches the limit, rotation snaps back to the stored one;
		// otherwise the current rotation becomes the stored one.
		if (Vector3.Angle(body.up, Vector3.up) >= maxAngleOffsetWithUp)
		{ body.rotation = Quaternion.Euler(currentOldRotation); }
		else
		{ currentOldRotation = body.rotation.eulerAngles; }


		// Wakes are silenced when the boat is almost still or above the fixed 0.25 height.
		if (Mathf.Abs(Rigid.velocity.magnitude) < 0.1f || body.position.y > 0.25f)
		{
			for (int i = 0; i < waterWaveTrail.Length; i++)
			{
				waterWaveTrail[i].startSpeed = 0;
				waterWaveTrail[i].emissionRate = 0;
			}
			waterWaveBack.startSpeed = 0;
			waterWaveBack.emissionRate = 0;
		}
		else
		{
			// Speed as a fraction of the cap, e.g. 50 / 100 = 0.5, scales lifetime, start speed
			// and emission rate; waterWaveTrail and waterWavTrailStartSpeed are indexed together.
			speedPercent = MovementSpeed / movementSpeedMax;

			if (MovementSpeed > 0)
			{
				for (int i = 0; i < waterWaveTrail.Length; i++)
				{
					if (waterWaveTrail[i].isStopped)
					{ waterWaveTrail[i].Play(); }
					waterWaveTrail[i].startLifetime = startLiftLimit.x - Mathf.Abs(speedPercent) * startLiftLimit.y;
					waterWaveTrail[i].startSpeed = waterWavTrailStartSpeed[i] * Mathf.Abs(speedPercent);
					waterWaveTrail[i].emissionRate = waterWaveTrail[i].maxParticles * Mathf.Abs(speedPercent);
				}
			}
			else
			{
				if (waterWaveBack.isStopped)
				{ waterWaveBack.Play(); }
				waterWaveBack.startLifetime = startLiftLimit.x - Mathf.Abs(speedPercent) * startLiftLimit.y;
				waterWaveBack.startSpeed = 2 * Mathf.Abs(speedPercent);
				waterWaveBack.emissionRate = waterWaveBack.maxParticles * Mathf.Abs(speedPercent);
			}
		}

		if (Mathf.Abs(MovementSpeed) > minRoatationMoveSpeed)
		{
			if (body.position.y < boatNormalPositionHeighLimit.y)
			{
				// Steering flips sign when reversing, and is cut to a quarter when the body is at
				// or above the height limit.
				Rigid.AddTorque(0, Mathf.Sign(MovementSpeed) * ctrldir * RotationSpeed * Time.deltaTime, 0, ForceMode.VelocityChange);
			}
			else
			{ Rigid.AddTorque(0, Mathf.Sign(MovementSpeed) * ctrldir * RotationSpeed * 0.25f * Time.deltaTime, 0, ForceMode.VelocityChange); }
		}


		if (fireDusts != null)
		{
			// Fire dusts stop below the steering threshold and otherwise emit at twice the
			// absolute speed.
			if (Mathf.Abs(MovementSpeed) < minRoatationMoveSpeed)
			{ SetFireDustsState(false); }
			else
			{ SetFireDustsState(true, Mathf.Abs(MovementSpeed) * 2, Mathf.Abs(MovementSpeed) * 2); }
		}
	}

	/// <summary>
	/// Writes the given min and max emission to each fire dust; the zero defaults are how a call
	/// with false silences them.
	/// </summary>
	void SetFireDustsState(bool emitFlag, float maxEmission = 0, float minEMission = 0)
	{
		for (int i = 0; i < fireDusts.Length; i++)
		{
			fireDusts[i].maxEmission = maxEmission;
			fireDusts[i].minEmission = minEMission;
		}
	}
}

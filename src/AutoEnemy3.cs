/*
 * Drives a car along world +z with a capped speed and shifts it sideways on x from time to time,
 * flashing a light on the side it moves toward. Start reads the stored "PlayerMode" value once and
 * starts one endless lane-change coroutine: carsideleft for mode 2, carside for any other value.
 * That coroutine picks a direction, starts a blink coroutine, sets MoveMove and nudges the
 * transform in timed steps. FixedUpdate runs on its own each physics step: it grows and caps
 * velocity, pulls x back inside a band that depends on the mode, then calls SensorUse, whose three
 * forward rays set flag for that same step. The coroutines and FixedUpdate share rb, both lights
 * and the MoveMove and TempXX fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class AutoEnemy3 : MonoBehaviour {
	/// <summary>
	/// Start overwrites this with GetComponent, so it needs a Rigidbody on the same GameObject
	/// whatever the Inspector holds.
	/// </summary>
	public Rigidbody rb;
	/// <summary>
	/// Speed cap applied in FixedUpdate: velocity is scaled down to this magnitude whenever the
	/// measured speed exceeds it.
	/// </summary>
	public float CarSpeed;
	public int givePoint;
	/// <summary>
	/// Set to 1 when any SensorUse ray hit an object tagged "Enemy" on the current physics step,
	/// otherwise 0; FixedUpdate reads it right after the call.
	/// </summary>
	private int flag;

	Vector3 direction;
	/// <summary>
	/// Each of the three raycasts overwrites this, so it only holds the result of the last cast.
	/// </summary>
	RaycastHit hit;

	/// <summary>
	/// Both lights must be assigned before Start, which switches them off; the blink coroutines
	/// toggle them and the lane-change loops switch them off again.
	/// </summary>
	public Light right;
	public Light left;

	/// <summary>
	/// Current x, sampled once per lane change; it alone decides which way that change goes.
	/// </summary>
	public float TempXX;

	/// <summary>
	/// Signed sideways offset used as the distance to the Lerp target: ±40 in carside, ±100 in
	/// carsideleft, 0 between changes.
	/// </summary>
	public int MoveMove;
	/// <summary>
	/// Value of the "PlayerMode" preference; GetInt returns 0 when the key is absent, which takes
	/// the non-2 path.
	/// </summary>
	int WayMode;

    void Start() 
	{
		givePoint = 1;
		rb = GetComponent<Rigidbody>();

		// The lights start off, so the first toggle in a blink coroutine turns them on.
		right.enabled = false;
		left.enabled = false;

		// The mode is read only once here to pick the coroutine; FixedUpdate rereads it every step
		// just for the x band, so changing the preference mid-run changes the band but not the
		// lane-change pattern.
		WayMode = PlayerPrefs.GetInt("PlayerMode");
		if (WayMode == 2)
		{
			StartCoroutine(carsideleft());
		}
        else
		{
			StartCoroutine(carside());
		}
    }

	/// <summary>
	/// Toggles the right light every 0.1 s until stopped; it is started by name so the string
	/// StopCoroutine call in the lane-change loops can end it.
	/// </summary>
	IEnumerator blinkright() 
	{
		while (true) 
		{
			yield return new WaitForSeconds(0.1f);
			right.enabled = !right.enabled;
		}
	}
	/// <summary>
	/// Mirror of blinkright for the left light, with the same rule of starting and stopping by
	/// name.
	/// </summary>
	IEnumerator blinkleft() 
	{
		while (true) 
		{
			yield return new WaitForSeconds(0.1f);
			left.enabled = !left.enabled;
		}
	}

	/// <summary>
	/// Lane-change loop for every mode except 2. Each cycle waits 3 s, picks a side, signals for 1
	/// s, then nudges x 33 times 0.05 s apart, about 1.65 s of waits, and finally clears the
	/// signal. Each WaitForSeconds lasts at least one frame, so at low frame rates a cycle runs
	/// longer.
	/// </summary>
	IEnumerator carside() 
	{
		while (true) 
		{
			yield return new WaitForSeconds(3.0f);

			TempXX = rb.transform.position.x;
			MoveMove = 0;

			// Cars left of x = 1 go toward +x and all others toward −x; for example, at x = −5 the
			// right light blinks and MoveMove becomes 40.
			if (TempXX < 1) 
			{
				// The blink starts before the 1 s wait, so the light flashes through the whole
				// warning and keeps flashing during the nudges.
				StartCoroutine("blinkright");
				yield return new WaitForSeconds(1.0f);
				// MoveMove is set only after the warning, so the car does not move while it
				// signals.
				MoveMove = 40;
			} 
			else if (TempXX >= 1) 
			{
				StartCoroutine("blinkleft");
				yield return new WaitForSeconds(1.0f);
				MoveMove = -40;
			}

			// With a fixed step of 0.02 s, t = 0.5 × 0.02 = 0.01, so each nudge moves x by 40 ×
			// 0.01 = 0.4 units and the 33 nudges add up to about 13.2 units.
			float delay = 0.05f;
			float speed = 0.5f;

			yield return new WaitForSeconds(delay);
			// The target is always MoveMove ahead of the current x, so the goal moves with the car
			// on each step. The drift size depends on the step count and t, not on reaching a
			// fixed lane. t uses the fixed step, so it does not depend on the frame rate.
			var NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos1 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos1, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos2 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos2, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos3 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos3, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos4 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos4, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos5 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos5, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos6 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos6, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos7 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos7, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos8 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos8, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos9 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos9, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos10 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos10, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos11 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos11, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos12 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos12, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos13 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos13, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos14 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos14, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos15 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos15, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos16 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos16, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos17 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos17, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos18 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos18, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos19 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos19, speed * Time.fixedDeltaTime);
			
			yield return new WaitForSeconds(delay);
			var NewPos20 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos20, speed * Time.fixedDeltaTime);
			
			yield return new WaitForSeconds(delay);
			var NewPos21 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos21, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos22 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos22, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos23 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos23, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos24 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos24, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos25 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos25, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos26 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos26, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos27 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos27, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos28 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos28, speed * Time.fixedDeltaTime);
			
			yield return new WaitForSeconds(delay);
			var NewPos29 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos29, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos30 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos30, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos31 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos31, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos32 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos32, speed * Time.fixedDeltaTime);

			// The lights go off and both blink coroutines stop in the same frame, so no pending
			// toggle can turn a light back on before the next cycle; stopping both names covers
			// whichever side was started.
			MoveMove = 0;
			left.enabled = false;
			right.enabled = false;
			StopCoroutine("blinkleft");
			StopCoroutine("blinkright");
        }
	}

	/// <summary>
	/// Lane change for mode 2. It waits 6 s, signals for 1 s, then nudges x over 16 steps of 0.03
	/// s, about 0.48 s. It uses a larger offset of ±100 with a smaller t of 0.1 × fixedDeltaTime.
	/// </summary>
	IEnumerator carsideleft() 
	{
		// Same cycle as carside, with a 6 s pause and x = 11 as the dividing line.
		while (true) 
		{
			yield return new WaitForSeconds(6.0f);

			TempXX = rb.transform.position.x;
			MoveMove = 0;

			// For example, at x = 15 the left light blinks and MoveMove becomes −100.
			if (TempXX < 11) 
			{
				StartCoroutine("blinkright");
				yield return new WaitForSeconds(1.0f);
				MoveMove = 100;
			} 
			else if (TempXX >= 11) 
			{
				StartCoroutine("blinkleft");
				yield return new WaitForSeconds(1.0f);
				MoveMove = -100;
			}

			// With a fixed step of 0.02 s, t = 0.1 × 0.02 = 0.002, so each nudge moves x by 100 ×
			// 0.002 = 0.2 units and the 16 nudges add up to about 3.2 units, well under carside's
			// shift.
			float delay = 0.03f;
			float speed = 0.1f;

			yield return new WaitForSeconds(delay);
			var NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos1 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos1, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos2 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos2, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos3 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos3, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos4 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos4, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos5 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos5, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos6 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos6, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos7 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos7, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos8 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos8, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos9 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos9, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos10 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos10, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos11 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos11, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos12 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos12, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos13 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos13, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos14 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos14, speed * Time.fixedDeltaTime);

			yield return new WaitForSeconds(delay);
			var NewPos15 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos15, speed * Time.fixedDeltaTime);

			// Same reset as in carside; the loop then starts its 6 s wait again.
			MoveMove = 0;
			left.enabled = false;
			right.enabled = false;
			StopCoroutine("blinkleft");
			StopCoroutine("blinkright");
        }
	}


	/// <summary>
	/// Runs once per physics step in a fixed order: speed control, then the x band, then sensing
	/// and the flag response.
	/// </summary>
	void FixedUpdate() 
	{
        // Multiplying by 1.5 every step makes speed grow geometrically until the cap: 2 → 3 → 4.5
        // → 6.75 → 10.1 → 15.2, which is then cut to CarSpeed if that is 12.
        rb.velocity = rb.velocity * 1.5f;
		// Speed is measured after the 1.5 scaling but before AddForce, so the cap check sees the
		// scaled velocity.
		float speed1 = rb.velocity.magnitude;
        // The force is along world forward, not the car's facing, and uses the default force mode.
        rb.AddForce(Vector3.forward * 10);
        // Clamping keeps the direction of travel and changes only the magnitude.
        if (speed1 > CarSpeed)
        {
            rb.velocity = rb.velocity.normalized * CarSpeed;
        }


        // side starts as the current x and is clamped into the band; when x is already inside,
        // side equals x and the Lerp below leaves x unchanged.
        float side = transform.position.x;

        WayMode = PlayerPrefs.GetInt("PlayerMode");
		// Mode 2 uses the band [2.6, 19.4]; every other mode uses [−21, 19.4], so the two bands
		// share the right edge.
		if (WayMode == 2)
		{
			if (side < 2.6f) // 좌우 한계 설정
			{
				side = 2.6f;
			}
			if(side > 19.4f)
			{
				side = 19.4f;
			}
				
		}
		else
		{
			if (side < -21) // 좌우 한계 설정
			{
				side = -21f;
			}
			if(side > 19.4f)
			{
				side = 19.4f;
			}
		}


        Vector3 pos = rb.position;

        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so with 0.02 s t = 0.2 and x
        // covers 20% of the gap each step: from x = 25 with the edge at 19.4, x becomes 25 − 5.6 ×
        // 0.2 = 23.88. The car is pulled back over several steps rather than snapped.
        pos.x = Mathf.Lerp(pos.x, side, 10 * Time.deltaTime);

		// Writing rb.position moves the body to the new x for this step; y and z stay as they were
		// read.
		this.rb.position = pos;

		// SensorUse must run before the flag check because it resets and recomputes flag.
		SensorUse();

		// This runs after the CarSpeed clamp, so for this step the speed is 40 in the current
		// direction whatever CarSpeed is; the next step's 1.5 scaling and clamp apply again.
		if (flag == 1) 
		{
			rb.velocity = rb.velocity.normalized * 40;
		}

    }

	/// <summary>
	/// Casts three rays of length 15 ahead of the car, one from its centre and two offset sideways;
	/// flag becomes 1 if any ray's first hit is tagged "Enemy".
	/// </summary>
	void SensorUse() 
	{
		Vector3 sideleft;
		Vector3 sideright;
		float rayLength = 15;
		// Reset on each call so a flag lasts only for the step whose rays saw an Enemy.
		flag = 0;
		// The centre ray follows the car's own facing, while the two side rays below use world
		// forward.
		direction = transform.TransformDirection(Vector3.forward);
		// DrawRay only draws a line in the editor's Scene view and has no effect on physics.
		Debug.DrawRay(transform.position, direction * rayLength, Color.green);
		// Raycast reports only the nearest collider, so an Enemy behind another object on the same
		// ray is not detected.
		if (Physics.Raycast(transform.position, direction, out hit, rayLength)) 
		{
			
			if(hit.collider.gameObject.tag == "Enemy")
			{
				flag = 1;
			}

		}

		// The side origins sit 1.2 units to each side along world x, not along the car's right
		// axis, so they stay parallel to world z even if the car turns.
		sideleft = new Vector3 ((transform.position.x-1.2f),transform.position.y,transform.position.z);
		Debug.DrawRay(sideleft, Vector3.forward * rayLength, Color.green);
		if (Physics.Raycast(sideleft, Vector3.forward, out hit, rayLength)) 
		{
			if(hit.collider.gameObject.tag == "Enemy")
			{
				flag = 1;
			}

		}

		sideright = new Vector3 ((transform.position.x+1.2f),transform.position.y,transform.position.z);
		Debug.DrawRay(sideright, Vector3.forward * rayLength, Color.green);
		if (Physics.Raycast(sideright, Vector3.forward, out hit, rayLength)) 
		{
			if(hit.collider.gameObject.tag == "Enemy")
			{
				flag = 1;
			}

		}
	}

}

/*
 * Pushes a Rigidbody car with a constant world-back force under a speed cap, keeps its x within
 * -21 to -6.9, and on a timer shifts it sideways toward the other side of x = -14 while a turn
 * light blinks. FixedUpdate does the per-step physics: it scales and caps velocity, eases x back
 * into the band, then calls SensorUse and reads the flag it just wrote to force speed 40 when a
 * tagged car is ahead. The lane-change coroutine runs on its own timer and writes the transform
 * directly between physics steps, so a shift that leaves the band is pulled back by later clamps.
 */
using System.Collections;
using UnityEngine;

public class RivAutoEnemy3 : MonoBehaviour
{
	/// <summary>
	/// Start replaces this with the Rigidbody on the same object, so an Inspector value here is
	/// discarded.
	/// </summary>
	public Rigidbody rb;
	public float CarSpeed;
	/// <summary>
	/// Reset to 0 at the start of every SensorUse call, so it only reflects the rays of the current
	/// physics step.
	/// </summary>
	private int flag;
	private Vector3 direction;
	/// <summary>
	/// All three raycasts share this; each cast overwrites it before its own tag check reads it.
	/// </summary>
	private RaycastHit hit;
	/// <summary>
	/// Both lights must be assigned, since Start switches them off before anything else runs.
	/// </summary>
	public Light right;
	public Light left;
	public float TempXX;
	public int MoveMove;

	private void Start()
	{
		rb = GetComponent<Rigidbody> ();
		right.enabled = false;
		left.enabled = false;
		
		// This loop has no exit; only disabling or destroying the object ends it.
		StartCoroutine(carsideleft());
		
	}
	private IEnumerator blinkright()
	{
		while (true)
		{
			// Toggling every 0.1 s gives one full on-off flash per 0.2 s until the blinker is
			// stopped by name.
			yield return new WaitForSeconds(0.1f);
			right.enabled = !right.enabled;
		}
	}
	private IEnumerator blinkleft()
	{
		while (true)
		{
			yield return new WaitForSeconds(0.1f);
			left.enabled = !left.enabled;
		}
	}
	private IEnumerator carsideleft()
	{
		while (true)
		{
			// One cycle is 6 s idle, 1 s of blinking, then 16 shifts 0.08 s apart, so a shift
			// starts roughly every 8.3 s.
			yield return new WaitForSeconds(6.0f);
			
			// Side and direction both come from this single reading; the 1 s wait after it does
			// not re-read x.
			TempXX = rb.transform.position.x;
			MoveMove = 0;
			
			if(TempXX < -14.0f)
			{
				// Started by name because StopCoroutine with a string only stops coroutines
				// started with that same string.
				StartCoroutine("blinkleft");
				yield return new WaitForSeconds(1.0f);
				MoveMove = 30;
			}
			else if(TempXX >= -14.0f)
			{
				StartCoroutine("blinkright");
				yield return new WaitForSeconds(1.0f);
				MoveMove = -30;
			}
			
			// Each Lerp step covers the fraction speed * Time.fixedDeltaTime of the 30 offset, along
			// x only: 0.01 * 30 = 0.3 per step, about 4.8 over all 16 steps, at any frame rate.
			float delay = 0.08f; // seconds to delay
			float speed = 0.5f;
			yield return new WaitForSeconds(delay);
			// The target is rebuilt from the current x each step, so it stays 30 ahead and every
			// step moves the same distance instead of easing out.
			Vector3 NewPos = new Vector3(rb.transform.position.x + (MoveMove), rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);
			yield return new WaitForSeconds(delay);
			Vector3 NewPos1 = new Vector3(rb.transform.position.x + (MoveMove), rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos1, speed * Time.fixedDeltaTime);
			yield return new WaitForSeconds(delay);
			Vector3 NewPos2 = new Vector3(rb.transform.position.x + (MoveMove), rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos2, speed * Time.fixedDeltaTime);
			yield return new WaitForSeconds(delay);
			Vector3 NewPos3 = new Vector3(rb.transform.position.x + (MoveMove), rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos3, speed * Time.fixedDeltaTime);
			yield return new WaitForSeconds(delay);
			Vector3 NewPos4 = new Vector3(rb.transform.position.x + (MoveMove), rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos4, speed * Time.fixedDeltaTime);
			yield return new WaitForSeconds(delay);
			Vector3 NewPos5 = new Vector3(rb.transform.position.x + (MoveMove), rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos5, speed * Time.fixedDeltaTime);
			yield return new WaitForSeconds(delay);
			Vector3 NewPos6 = new Vector3(rb.transform.position.x + (MoveMove), rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos6, speed * Time.fixedDeltaTime);
			yield return new WaitForSeconds(delay);
			Vector3 NewPos7 = new Vector3(rb.transform.position.x + (MoveMove), rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos7, speed * Time.fixedDeltaTime);
			yield return new WaitForSeconds(delay);
			Vector3 NewPos8 = new Vector3(rb.transform.position.x + (MoveMove), rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos8, speed * Time.fixedDeltaTime);
			yield return new WaitForSeconds(delay);
			Vector3 NewPos9 = new Vector3(rb.transform.position.x + (MoveMove), rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos9, speed * Time.fixedDeltaTime);
			yield return new WaitForSeconds(delay);
			Vector3 NewPos10 = new Vector3(rb.transform.position.x + (MoveMove), rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos10, speed * Time.fixedDeltaTime);
			yield return new WaitForSeconds(delay);
			Vector3 NewPos11 = new Vector3(rb.transform.position.x + (MoveMove), rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos11, speed * Time.fixedDeltaTime);
			yield return new WaitForSeconds(delay);
			Vector3 NewPos12 = new Vector3(rb.transform.position.x + (MoveMove), rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos12, speed * Time.fixedDeltaTime);
			yield return new WaitForSeconds(delay);
			Vector3 NewPos13 = new Vector3(rb.transform.position.x + (MoveMove), rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos13, speed * Time.fixedDeltaTime);
			yield return new WaitForSeconds(delay);
			Vector3 NewPos14 = new Vector3(rb.transform.position.x + (MoveMove), rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos14, speed * Time.fixedDeltaTime);
			yield return new WaitForSeconds(delay);
			Vector3 NewPos15 = new Vector3(rb.transform.position.x + (MoveMove), rb.transform.position.y, rb.transform.position.z);
			rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos15, speed * Time.fixedDeltaTime);
			

			MoveMove = 0;
			// Lights are forced off because stopping a blinker leaves its light in whichever state
			// it last toggled to.
			left.enabled = false;
			right.enabled = false;
			StopCoroutine("blinkleft");
			StopCoroutine("blinkright");
		}
	}
	

	private void FixedUpdate()
	{
		// Speed grows by half each physics step and only the cap below holds it: with CarSpeed 30,
		// a speed of 25 becomes 37.5 and is scaled back to 30 in the same direction.
		rb.velocity = rb.velocity * 1.5f;
		
		// Read before AddForce, whose push only reaches velocity when the physics step runs.
		var curSpeed = rb.velocity.magnitude;

		rb.AddForce(Vector3.back * 10f);

		if (curSpeed > CarSpeed)
		{
			rb.velocity = rb.velocity.normalized * CarSpeed;
		}
		
		// Inside the band pos equals x, so the Lerp below changes nothing.
		var pos = transform.position.x;
		
		if(pos < -21){
			pos = -21;
		}
		if(pos > -6.9){
			pos = -6.9f;
		}
		
		Vector3 Position = rb.position;
		// In FixedUpdate, Time.deltaTime returns the fixed step, so with the default 0.02 s t is
		// 0.2: at x = -23 the target is -21 and x becomes -22.6.
		Position.x = Mathf.Lerp(Position.x, pos, Time.deltaTime * 10);
		
		rb.position = Position;
		
		// Must run before the flag check so the flag reflects this step's rays.
		SensorUse();

		if (flag == 1)
		{
			// This comes after the CarSpeed cap, so the speed ends at exactly 40 whatever CarSpeed
			// is; a zero velocity stays zero because its normalized vector is zero.
			rb.velocity = rb.velocity.normalized * 40; //스피드 감소 
		}

	}
	
	void SensorUse(){
		var dis = 15.0f; //감지 범위
		flag = 0;
		
		// The centre ray turns with the car, while the side rays below use world forward and a
		// world-x offset.
		direction = transform.TransformDirection(Vector3.forward);
		Debug.DrawRay(transform.position,direction*dis,Color.green);
		
		// Raycast reports only the nearest collider, so an untagged object in front hides any
		// Enemy behind it on that ray.
		if(Physics.Raycast(transform.position,direction,out hit,dis))
		{
			// Any one of the three rays is enough; later misses never clear the flag.
			if(hit.collider.gameObject.tag == "Enemy"){
				flag = 1;
			}
		}

		Vector3 LeftLayCenter = new Vector3(transform.position.x - 1.2f, transform.position.y, transform.position.z);
		Debug.DrawRay(LeftLayCenter, Vector3.forward * dis, Color.green);
		if (Physics.Raycast(LeftLayCenter, Vector3.forward, out hit, dis))
		{
			if (hit.collider.gameObject.tag == "Enemy")
			{
				flag = 1;
			}
		}

		Vector3 RigtLayCenter = new Vector3(transform.position.x + 1.2f, transform.position.y, transform.position.z);
		Debug.DrawRay(RigtLayCenter, Vector3.forward * dis, Color.green);
		if (Physics.Raycast(RigtLayCenter, Vector3.forward, out hit, dis))
		{
			if (hit.collider.gameObject.tag == "Enemy")
			{
				flag = 1;
			}
		}
		
	}
}

/*
 * Runs an AI car with the same logic as RivAutoEnemy5 but an 11 s idle wait per lane change.
 * FixedUpdate multiplies velocity, caps it at CarSpeed, pulls x into [-21, -6.9], and forces speed
 * 40 when a forward ray sees an "Enemy". The endless coroutine from Start reads x, blinks a light
 * for 1 s, shifts the car 16 times toward the far side, then clears the lights. Both paths write
 * the car's x, so a lane change can be pulled back by the clamp.
 */
using UnityEngine;
using System.Collections;

public class RivAutoEnemy6 : MonoBehaviour {
 
	/// <summary>
	/// Overwritten in Start with this object's own Rigidbody.
	/// </summary>
	public Rigidbody rb;
	public float CarSpeed;
    /// <summary>
    /// SensorUse clears this to 0 on each call and sets it to 1 on an Enemy hit; FixedUpdate checks
    /// it straight after.
    /// </summary>
    int flag;
 
     Vector3 direction;
     RaycastHit hit;
    public Light right;
    public Light left ;

    
    /// <summary>
    /// The x position captured once per cycle; it is used only for the side decision.
    /// </summary>
    public	float TempXX;
	/// <summary>
	/// Holds +20, -20 or 0. When 0, each lerp target equals the current position, so a step would
	/// not move the car.
	/// </summary>
	public int MoveMove;

	void Start () {

        rb = GetComponent<Rigidbody>();
        // Both lights need Inspector assignments; a missing one throws here before the coroutine
        // is started.
        right.enabled = false;
        left.enabled = false;
        // This coroutine never exits on its own and runs while the object stays active.
        StartCoroutine(carsideleft());
	}

  /// <summary>
  /// Flips the right light each 0.1 s until the string StopCoroutine call in carsideleft ends it.
  /// </summary>
  IEnumerator blinkright()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            right.enabled = !right.enabled;
        }
    }
   IEnumerator blinkleft()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            left.enabled = !left.enabled;
        }
    }

    /// <summary>
    /// One cycle lasts about 11 + 1 + 16 * 0.08 = 13.28 s.
    /// </summary>
    IEnumerator carsideleft()
		{
			while(true){


		yield return new WaitForSeconds(11f);

		// The clamp in FixedUpdate keeps this near [-21, -6.9], and -14 sits near the middle of
		// that range.
		TempXX = rb.transform.position.x;
		MoveMove = 0;
		// Below x = -14 the car moves toward +x with the left light; otherwise toward -x with the
		// right light.
		if (TempXX < -14)
		{
            // String start pairs with the string StopCoroutine at the end; Unity requires the same
            // form for that stop to work.
            StartCoroutine("blinkleft");
            yield return new WaitForSeconds(1.0f);
            MoveMove =20;
        
		}else if(TempXX >=-14)
		{
            StartCoroutine("blinkright");
            yield return new WaitForSeconds(1.0f);
            MoveMove = -20;
        }

		float delay = 0.08f;
		float speed = 0.5f;

		yield return new WaitForSeconds(delay);

		Vector3 NewPos = new Vector3(rb.transform.position.x + MoveMove,rb.transform.position.y,rb.transform.position.z);
		// Each step moves only speed * Time.fixedDeltaTime of the 20-unit offset, 0.2 units per
		// step, and about 3.2 units across 16 steps spaced 0.08 s apart.
		rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos,speed * Time.fixedDeltaTime);

	

		yield return new WaitForSeconds(delay);

		// The target moves with the car, so each step adds a constant 20 * 0.5 * fixedDeltaTime
		// rather than shrinking.
		Vector3 NewPos1 = new Vector3(rb.transform.position.x + MoveMove,rb.transform.position.y,rb.transform.position.z);
		rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos1,speed * Time.fixedDeltaTime);

	
		yield return new WaitForSeconds(delay);
		Vector3 NewPos2 = new Vector3(rb.transform.position.x + MoveMove,rb.transform.position.y,rb.transform.position.z);
		rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos2,speed * Time.fixedDeltaTime);

	

		yield return new WaitForSeconds(delay);
		Vector3 NewPos3 = new Vector3(rb.transform.position.x + MoveMove,rb.transform.position.y,rb.transform.position.z);
		rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos3,speed * Time.fixedDeltaTime);
	

		yield return new WaitForSeconds(delay);

		Vector3 NewPos4 = new Vector3(rb.transform.position.x + MoveMove,rb.transform.position.y,rb.transform.position.z);
		rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos4,speed * Time.fixedDeltaTime);


		yield return new WaitForSeconds(delay);
	
		Vector3 NewPos5 = new Vector3(rb.transform.position.x + MoveMove,rb.transform.position.y,rb.transform.position.z);
		rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos5,speed * Time.fixedDeltaTime);


		yield return new WaitForSeconds(delay);
		Vector3 NewPos6 = new Vector3(rb.transform.position.x + MoveMove,rb.transform.position.y,rb.transform.position.z);
		rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos6,speed * Time.fixedDeltaTime);


		yield return new WaitForSeconds(delay);

		Vector3 NewPos7= new Vector3(rb.transform.position.x + MoveMove,rb.transform.position.y,rb.transform.position.z);
		rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos7,speed * Time.fixedDeltaTime);
		
		
		yield return new WaitForSeconds(delay);
		Vector3 NewPos8 = new Vector3(rb.transform.position.x + MoveMove,rb.transform.position.y,rb.transform.position.z);
		rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos8,speed * Time.fixedDeltaTime);
		
		
		yield return new WaitForSeconds(delay);
		Vector3 NewPos9 = new Vector3(rb.transform.position.x + MoveMove,rb.transform.position.y,rb.transform.position.z);
		rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos9,speed * Time.fixedDeltaTime);
		
		
		yield return new WaitForSeconds(delay);
		Vector3 NewPos10 = new Vector3(rb.transform.position.x + MoveMove,rb.transform.position.y,rb.transform.position.z);
		rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos10,speed * Time.fixedDeltaTime);
		
		
		yield return new WaitForSeconds(delay);
		Vector3 NewPos11 = new Vector3(rb.transform.position.x + MoveMove,rb.transform.position.y,rb.transform.position.z);
		rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos11,speed * Time.fixedDeltaTime);

		yield return new WaitForSeconds(delay);
		Vector3 NewPos12 = new Vector3(rb.transform.position.x + MoveMove,rb.transform.position.y,rb.transform.position.z);
		rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos12,speed * Time.fixedDeltaTime);


		
		yield return new WaitForSeconds(delay);
		Vector3 NewPos13 = new Vector3(rb.transform.position.x + MoveMove,rb.transform.position.y,rb.transform.position.z);
		rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos13,speed * Time.fixedDeltaTime);
		
		
		yield return new WaitForSeconds(delay);
		Vector3 NewPos14 = new Vector3(rb.transform.position.x + MoveMove,rb.transform.position.y,rb.transform.position.z);
		rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos14,speed * Time.fixedDeltaTime);
		
		
		yield return new WaitForSeconds(delay);
		Vector3 NewPos15 = new Vector3(rb.transform.position.x + MoveMove,rb.transform.position.y,rb.transform.position.z);
		rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos15,speed * Time.fixedDeltaTime);

                // Cleared so the offset does not carry into the next cycle.
                MoveMove = 0;

                // A stopped blinker may have left its light on, so both are turned off here.
                left.enabled = false;
                right.enabled = false;
                // Stopping the blinker that was not started this cycle is harmless.
                StopCoroutine("blinkleft");
                StopCoroutine("blinkright");

            }
		

      
		
  
	}
 
 
 /// <summary>
 /// Sequence: growth, cap, x clamp, then the sensor override, which sets speed 40 regardless of
 /// CarSpeed.
 /// </summary>
 void FixedUpdate () {
     // Starting at speed 5 with CarSpeed 20: 7.5, 11.25, 16.875, 25.3, which the cap reduces to
     // 20.
     rb.velocity *= 1.5f;
     float carspeed = rb.velocity.magnitude;   
     
     // This force is applied after carspeed is measured and takes effect in the simulation step
     // after this callback.
     rb.AddForce (Vector3.back * 10);
     if (carspeed > CarSpeed ) {
         rb.velocity = rb.velocity.normalized * CarSpeed ;
     }
     
     float xpos = transform.position.x;
     if (xpos < -21) xpos = -21;
     if (xpos > -6.9) xpos = -6.9f;
     
     Vector3 temppos = rb.position;
     // With a fixed step of 0.02 the factor is 0.2. At x = -6 the target is -6.9, so x moves to
     // -6.18.
     temppos.x = Mathf.Lerp(temppos.x, xpos, 10 * Time.deltaTime);
     rb.position = temppos;
     
     
     
       SensorUse();
       if(flag == 1)
       {
           // A zero velocity stays zero, because normalizing it gives a zero vector.
           rb.velocity = rb.velocity.normalized * 40;
       }
  
 }
 
 /// <summary>
 /// Three 15-unit rays; any one whose nearest hit carries the "Enemy" tag sets flag to 1.
 /// </summary>
 void SensorUse(){
     flag = 0;
     float distance = 15.0f;
     Vector3 TempV1;
     // Only this centre ray uses the car's rotation; the side rays use world forward at world x ±
     // 1.2.
     direction = transform.TransformDirection (Vector3.forward);
     // Debug drawing appears only in the Scene view and has no effect on the raycasts.
     Debug.DrawRay (transform.position, direction * distance, Color.green);
     if (Physics.Raycast(transform.position, direction, out hit, distance))
          if (hit.collider.gameObject.tag == "Enemy")
     {
        flag = 1;
     }
     
     TempV1 = new Vector3(transform.position.x-1.2f, transform.position.y, transform.position.z);
     Debug.DrawRay (TempV1, Vector3.forward * distance, Color.green);
     if (Physics.Raycast(TempV1, Vector3.forward, out hit, distance))
          if (hit.collider.gameObject.tag == "Enemy")
     {
        flag = 1;
     }
     
     TempV1 = new Vector3(transform.position.x+1.2f, transform.position.y, transform.position.z);
     Debug.DrawRay (TempV1, Vector3.forward * distance, Color.green);
     if (Physics.Raycast(TempV1, Vector3.forward, out hit, distance))
          if (hit.collider.gameObject.tag == "Enemy")
     {
        flag = 1;
     }
     
 }
     
 }

/*
 * Drives an AI car with a Rigidbody. Each physics step pushes it forward, grows and caps its
 * speed, and pulls its x back into a lane range chosen by the saved "PlayerMode" setting. It then
 * casts three short rays ahead and sets the speed to 40 when any of them first hits an object
 * tagged "Enemy". Two looping coroutines, carside and carsideleft, can shift the car sideways in
 * small timed nudges; each starts the blinker coroutine for the side it heads to and switches both
 * lights off when the shift ends. SensorUse hands its result to FixedUpdate through the flag
 * field, so it has to run before flag is read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Needs a Rigidbody on the same GameObject and both Light fields assigned, because Start fetches
/// the one and dereferences the others.
/// </summary>
public class AutoEnemy2 : MonoBehaviour
{
    /// <summary>
    /// Replaced in Start by the Rigidbody on this GameObject, so a value set in the Inspector does
    /// not survive.
    /// </summary>
    public Rigidbody rb;
    /// <summary>
    /// Speed cap in FixedUpdate: any velocity above it after the 1.5x boost is cut back to this
    /// magnitude. The sensor branch ignores the cap and sets 40.
    /// </summary>
    public float CarSpeed;
    /// <summary>
    /// Forced to 1 in Start, overwriting any Inspector value.
    /// </summary>
    public int givePoint;
    /// <summary>
    /// 1 when the latest SensorUse found an "Enemy" ahead, else 0. SensorUse writes it and
    /// FixedUpdate reads it right after.
    /// </summary>
    int flag;
    Vector3 direction;
    /// <summary>
    /// Shared scratch for all three rays in SensorUse; each cast overwrites it.
    /// </summary>
    RaycastHit hit;

    /// <summary>
    /// x position sampled by a lane-change coroutine to pick which way to move.
    /// </summary>
    public float TempXX;
    /// <summary>
    /// Sideways offset in world units that each nudge aims at; it is nonzero only during a lane
    /// change. Both coroutines read and write it between waits, so if both run at once each nudge
    /// uses whichever value was written last.
    /// </summary>
    public int MoveMove;

    /// <summary>
    /// Blinker lights toggled by blinkright and blinkleft; Start switches both off.
    /// </summary>
    public Light right;
    public Light left;
    /// <summary>
    /// Copy of the "PlayerMode" preference, reread every physics step; 2 selects the narrower x
    /// range.
    /// </summary>
    int WayMode;
    private void Start()
    {
        givePoint = 1;
        rb = GetComponent<Rigidbody>();
        right.enabled = false;
        left.enabled = false;
    }
    /// <summary>
    /// Flips the right light every 0.1 s, which gives 5 on/off cycles per second. It has no exit of
    /// its own and runs until the StopCoroutine calls in a lane-change coroutine end it.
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
    /// Same as blinkright, for the left light.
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
    /// Every 2 s, picks a direction from the current x: below 1 heads toward +x, 1 or more toward
    /// -x. It blinks that side for 1 s, then moves the car in 22 nudges.
    /// </summary>
    IEnumerator carside()
    {
        while (true)
        {
            yield return new WaitForSeconds(2f);
            TempXX = rb.transform.position.x;
            MoveMove = 0;


            if (TempXX < 1)
            {
                StartCoroutine("blinkright");
                // The 1 s wait lets the blinker run before any movement starts; MoveMove stays 0
                // until it ends.
                yield return new WaitForSeconds(1f);
                MoveMove = 100;
                
            }
            else if (TempXX >= 1)
            {
                StartCoroutine("blinkleft");
                yield return new WaitForSeconds(1f);
                MoveMove = -100;

            }
            // delay spaces the nudges. speed scales the Lerp fraction per nudge: 0.1 * 0.02 = 0.002
            // of the way to the target, at any frame rate.
            float delay = 0.03f;
            float speed = 0.1f;


            yield return new WaitForSeconds(delay);
            // The target is rebuilt from the current x each time, so every nudge moves by the same
            // amount, MoveMove times the Lerp fraction, instead of easing in. That is 100 * 0.002
            // = 0.2 units per nudge and 4.4 units over the 22 nudges, spread over at least 22 *
            // 0.03 = 0.66 s.
            Vector3 NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            // Writes the transform directly rather than moving through the Rigidbody.
            // FixedUpdate's x clamp still acts on the next physics step, so a shift past the lane
            // range is pulled back.
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos1 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos1, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos2 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos2, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos3 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos3, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos4 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos4, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos5 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos5, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos6 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos6, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos7 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos7, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos8 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos8, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos9 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos9, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos10 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos10, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos11 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos11, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos12 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos12, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos13 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos13, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos14 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos14, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos15 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos15, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos16 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos16, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos17 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos17, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos18 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos18, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos19 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos19, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos20 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos20, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos21 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos21, speed * Time.fixedDeltaTime);


            // Clears the offset and turns both lights off, so the car ends the change dark
            // whatever phase the blinker was in. The blinkers were started by name, which is what
            // the string StopCoroutine calls need to find them.
            MoveMove = 0;
            left.enabled = false;
            right.enabled = false;
            StopCoroutine("blinkleft");
            StopCoroutine("blinkright");
           

        }

    }
    /// <summary>
    /// Same cycle as carside, with a 6 s wait, a split at x = 11, a 15-unit target and 16 nudges
    /// 0.08 s apart.
    /// </summary>
    IEnumerator carsideleft()
    {
        while (true)
        {
            yield return new WaitForSeconds(6f);
            TempXX = rb.transform.position.x;
            MoveMove = 0;


            if (TempXX < 11)
            {
                StartCoroutine("blinkright");
                yield return new WaitForSeconds(1f);
                MoveMove = 15;
            }
            else if (TempXX >= 11)
            {
                StartCoroutine("blinkleft");
                yield return new WaitForSeconds(1f);
                MoveMove = -15;

            }
            float delay = 0.08f;
            // Each nudge covers 0.5 * 0.02 = 0.01 of the way to a target 15 units off.
            float speed = 0.5f;


            yield return new WaitForSeconds(delay);
            // Each nudge moves 15 * 0.01 = 0.15 units, so the 16 nudges shift x by 2.4 units over
            // at least 1.28 s.
            Vector3 NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos1 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos1, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos2 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos2, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos3 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos3, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos4 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos4, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos5 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos5, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos6 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos6, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos7 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos7, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos8 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos8, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos9 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos9, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos10 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos10, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos11 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos11, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos12 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos12, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos13 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos13, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos14 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos14, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            Vector3 NewPos15 = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos15, speed * Time.fixedDeltaTime);


            // Ends the change as in carside: offset cleared, lights off, both blinkers stopped.
            MoveMove = 0;
            left.enabled = false;
            right.enabled = false;
            StopCoroutine("blinkleft");
            StopCoroutine("blinkright");
        }

    }

    /// <summary>
    /// Runs once per physics step in a fixed order: speed is capped first, then x is clamped, then
    /// the sensor result can override the speed.
    /// </summary>
    void FixedUpdate()
    {
        // Scaling by 1.5 before measuring makes the car climb toward CarSpeed quickly. With
        // CarSpeed 25, a speed of 10 becomes 15 and is kept, while 20 becomes 30 and is cut to 25
        // below. At rest the scaling leaves zero, and the forward force of 10 is what gets the car
        // moving.
        rb.velocity = rb.velocity * 1.5f;
        float CarNow = rb.velocity.magnitude;
        // CarNow was taken before this force, and AddForce only takes effect during the physics
        // simulation, so the check below compares the scaled velocity alone.
        rb.AddForce(Vector3.forward * 10);
        if (CarNow > CarSpeed)
        {
            rb.velocity = rb.velocity.normalized * CarSpeed;
        }

        float MX = this.transform.position.x;
        // Read from PlayerPrefs each step, so a change to the saved mode applies on the next
        // physics step. A missing key reads as 0 and gives the wide range.
        WayMode = PlayerPrefs.GetInt("PlayerMode");
        if (WayMode == 2)
        {
            if (MX < 2.6f)
            {
                MX = 2.6f;
            }
            if(MX > 19.4f)
            {
                MX = 19.4f;
            }

        }
        else
        {
            if (MX < -21f)
            {
                MX = -21f;
            }
            if (MX > 19.4f)
            {
                MX = 19.4f;
            }

        }
        Vector3 position = rb.position;
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so with the default 0.02 s
        // each step closes 10 * 0.02 = 0.2 of the gap. At x = 25 in mode 2 the target is 19.4, and
        // x becomes 25 - 0.2 * 5.6 = 23.88. An x already in range gives MX equal to it and no
        // pull.
        position.x = Mathf.Lerp(position.x, MX, 10 * Time.deltaTime);
        rb.position = position;

        SensorUse();
        if(flag == 1)
        {
            // Overrides the CarSpeed cap set above: any "Enemy" in the rays sets the speed to 40
            // in the current direction. A zero velocity normalizes to zero and stays zero.
            rb.velocity = rb.velocity.normalized * 40f;
        }
    }
    /// <summary>
    /// Casts three 15-unit rays: one from the centre along the car's own forward axis, and two
    /// offset 1.2 units to either side in world x along world forward, so the side rays do not turn
    /// with the car. flag ends at 1 if any ray's closest hit is tagged "Enemy"; a hit on anything
    /// else blocks that ray.
    /// </summary>
    void SensorUse()
    {
        // Reset first, so a clear road on this step clears the previous step's result.
        flag = 0;
        float distanceHit = 15f;
        direction = transform.TransformDirection(Vector3.forward);
        // The DrawRay calls only draw the rays in the editor's Scene view and take no part in
        // detection.
        Debug.DrawRay(this.transform.position, direction * distanceHit, Color.green);
        if (Physics.Raycast(this.transform.position, direction, out hit, distanceHit))
        {
            if (hit.collider.gameObject.tag == "Enemy")
            {
                flag = 1;
            }
        }

        Vector3 rayOrigin = new Vector3(this.transform.position.x - 1.2f, this.transform.position.y, this.transform.position.z);
        Debug.DrawRay(rayOrigin, Vector3.forward * distanceHit, Color.green);
        if (Physics.Raycast(rayOrigin, Vector3.forward, out hit, distanceHit))
        {
            if (hit.collider.gameObject.tag == "Enemy")
            {
                flag = 1;
            }
        }

        rayOrigin = new Vector3(this.transform.position.x + 1.2f, this.transform.position.y, this.transform.position.z);
        Debug.DrawRay(rayOrigin, Vector3.forward * distanceHit, Color.green);
        if (Physics.Raycast(rayOrigin, Vector3.forward, out hit, distanceHit))
        {
            if (hit.collider.gameObject.tag == "Enemy")
            {
                flag = 1;
            }
        }
    }
}

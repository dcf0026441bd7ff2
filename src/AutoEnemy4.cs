/*
 * Drives a Rigidbody car forward along world z. Each physics step, FixedUpdate boosts its velocity
 * and then caps it, and pulls x back inside a range chosen by the saved PlayerMode value. It also
 * casts three forward rays, and an Enemy hit on any of them forces the speed to 40. The carside
 * and carsideleft coroutines, while running, pick a side from the current x, blink one light for a
 * second, nudge x in small timed steps, then switch the lights off. SensorUse passes its result to
 * FixedUpdate through the flag field, and Start must run first so rb is set and both lights begin
 * off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Needs a Rigidbody on the same GameObject and both Light fields assigned; Start, the coroutines
/// and FixedUpdate use them without null checks.
/// </summary>
public class AutoEnemy4 : MonoBehaviour
{
    /// <summary>
    /// Replaced in Start by GetComponent, so any Inspector value is discarded.
    /// </summary>
    public Rigidbody rb;
    /// <summary>
    /// Upper bound on velocity magnitude in FixedUpdate, except on steps where an Enemy is detected
    /// and the speed is forced to 40.
    /// </summary>
    public float CarSpeed;
    /// <summary>
    /// Forced to 1 in Start whatever the Inspector holds.
    /// </summary>
    public int givePoint;
    /// <summary>
    /// 1 when SensorUse saw an Enemy on any of its three rays during this step, else 0; it is reset
    /// at the start of every SensorUse call.
    /// </summary>
    int flag;
    Vector3 direction;
    /// <summary>
    /// Shared by all three raycasts, so after SensorUse it holds only what the right-hand ray
    /// wrote.
    /// </summary>
    RaycastHit hit;

    public Light right;
    public Light left;
    /// <summary>
    /// The x sampled at the start of each lane-change cycle to pick the side.
    /// </summary>
    public float TempXX;
    /// <summary>
    /// Signed x offset of the Lerp target in the step sequences: plus or minus 100 in carside, plus
    /// or minus 15 in carsideleft, and 0 between moves. It is reread at every step, so changing it
    /// mid-sequence changes the remaining steps.
    /// </summary>
    public int MoveMove;
    /// <summary>
    /// Copy of the PlayerMode preference, refreshed every physics step; the value 2 selects the
    /// narrower x range.
    /// </summary>
    int WayMode;
    // Start is called before the first frame update
    void Start()
    {
        givePoint = 1;
        rb = GetComponent<Rigidbody>();
        // Lights start off so the blink coroutines, which only toggle, begin from a known state.
        right.enabled = false;
        left.enabled = false;
    }
    IEnumerator blinkright()
    {
        // Runs until stopped by name; toggling every 0.1 s gives an on/off period of 0.2 s.
        while(true)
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
    IEnumerator carside()
    {
        while (true)
        {
            // One cycle is 4 s idle, 1 s of blinking, then 22 steps 0.03 s apart (about 0.66 s at
            // high frame rates), so roughly 5.7 s per loop.
            yield return new WaitForSeconds(4);
            TempXX = rb.transform.position.x;
            // Cleared before the choice so MoveMove is 0 during the 1 s signal wait.
            MoveMove = 0;
            // Left of x = 1 the car moves toward +x and blinks the right light; for example x = -3
            // gives MoveMove = 100.
            if (TempXX < 1)
            {
                StartCoroutine("blinkright");
                // The blink runs during this wait, so the signal shows before x starts to change.
                yield return new WaitForSeconds(1);
                MoveMove = 100;
            }

            else if (TempXX >= 1)
            {
                // Reached for x >= 1. If x were NaN, neither branch would run, MoveMove would stay
                // 0, no light would blink and the steps would leave x unchanged.
                StartCoroutine("blinkleft");
                yield return new WaitForSeconds(1);
                MoveMove = -100;
            }

             // Each step moves x by speed * fixedDeltaTime of the remaining gap to x + MoveMove:
             // 0.1 * 0.02 * 100 = 0.2 units per step, about 4.4 over all 22 steps, at any frame
             // rate.
             float delay = 0.03f;
            float speed = 0.1f;

            yield return new WaitForSeconds(delay);
            Vector3 NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            // Vector3.Lerp clamps t to [0, 1]. Because the target is always MoveMove ahead of the
            // current x, each step moves a fixed amount instead of closing in, and y and z are
            // carried over unchanged.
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
            // Reset so the next cycle starts from 0.
            MoveMove = 0;


            
            // The lights go off before the blinkers stop, and stopped coroutines never toggle
            // again, so both lights end off whichever state they were in.
            left.enabled = false;
            right.enabled = false;
            // StopCoroutine with a string stops coroutines started with that same string, which is
            // why the blinkers are started by name; both are stopped though only one was started.
            StopCoroutine("blinkright");
            StopCoroutine("blinkleft");


        }
        



    }
    /// <summary>
    /// Works like carside, but every 8 s, with an x split at 11, a 15-unit target offset and 16
    /// steps 0.08 s apart. Each step moves 0.5 * 0.02 * 15 = 0.15, about 2.4 in total.
    /// </summary>
    IEnumerator carsideleft()
    {
        while (true)
        {
            // One cycle is 8 s idle, 1 s of blinking and 16 steps 0.08 s apart, about 10.3 s per
            // loop.
            yield return new WaitForSeconds(8);
            TempXX = rb.transform.position.x;
            MoveMove = 0;
            // The side split is at x = 11; for example x = 4 moves right with MoveMove = 15.
            if (TempXX < 11)
            {
                StartCoroutine("blinkright");
                yield return new WaitForSeconds(1);
                MoveMove = 15;
            }

            else if (TempXX >= 11)
            {
                StartCoroutine("blinkleft");
                yield return new WaitForSeconds(1);
                MoveMove = -15;
            }

            float delay = 0.08f;
            float speed = 0.5f;

            yield return new WaitForSeconds(delay);
            Vector3 NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            // Same fixed-size step as carside: the Lerp target is always 15 ahead, so each step
            // adds MoveMove * speed * fixedDeltaTime.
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
            // Cleanup matches carside: offset back to 0, lights off, blinkers stopped.
            MoveMove = 0;
            left.enabled = false;
            right.enabled = false;
            StopCoroutine("blinkleft");
            StopCoroutine("blinkright");

        }




    }
    private void FixedUpdate()
    {

        // Scaling before the cap makes speed grow 1.5 times per step until CarSpeed limits it. A
        // zero velocity stays zero here, so the forward force below is what starts motion.
        // Example: 10 with CarSpeed 12 becomes 15, then is capped to 12.
        rb.velocity = rb.velocity * 1.5f;
        float currentSpeed = rb.velocity.magnitude;
        // World-z force applied in the physics step that follows, so it is not in currentSpeed and
        // can carry speed slightly past CarSpeed until the next clamp.
        rb.AddForce(Vector3.forward * 10f);

        if (currentSpeed > CarSpeed)
        {
            // Keeps the direction and sets the magnitude to CarSpeed.
            rb.velocity = rb.velocity.normalized * CarSpeed;
        }

        // pos becomes the target x: unchanged when inside the allowed range, otherwise the nearest
        // bound.
        float pos = transform.position.x;

        // Read every physics step, so a changed mode applies on the next step; a missing key reads
        // as 0 and gets the wide range.
        WayMode = PlayerPrefs.GetInt("PlayerMode");

        if (WayMode == 2) //Way
        {
            if (pos < 2.6f) pos = 2.6f;
            if (pos > 19.4f) pos = 19.4f;
        }

        else
        {
            if (pos < -21f) pos = -21f;
            if (pos > 19.4f) pos = 19.4f;
        }


        Vector3 temp = rb.position;
        // Inside FixedUpdate, Time.deltaTime equals the fixed step, so with 0.02 s t is 0.2. An x
        // of 25 with bound 19.4 becomes 25 + 0.2 * (19.4 - 25) = 23.88 and eases back over several
        // steps; an x inside the range is left as is.
        temp.x = Mathf.Lerp(temp.x, pos, 10f * Time.deltaTime);

        rb.position = temp;

        // Sensing runs after the cap, so a detection overrides it on the same step.
        SensorUse();

        if (flag == 1)
        {
            // Forces speed to 40 in the current direction whatever CarSpeed is; a zero velocity
            // normalizes to zero and stays zero.
            rb.velocity = rb.velocity.normalized * 40f;
        }

    }
    /// <summary>
    /// Casts three 15-unit rays and sets flag when any ray's first hit is tagged Enemy. Raycast
    /// reports only the nearest collider, so an Enemy behind another collider on the same ray is
    /// not seen.
    /// </summary>
    void SensorUse()
    {
        flag = 0;

        Vector3 TempVec3;
        float raylength = 15f;

        // The centre ray follows the car's own forward axis, while the two side rays use world
        // forward, so they point different ways if the car rotates.
        direction = transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(transform.position, direction * raylength, Color.green);

        if (Physics.Raycast(transform.position, direction, out hit, raylength))
        {
            // The tag comparison is exact and case-sensitive; any other tag leaves flag as it was.
            if (hit.collider.gameObject.tag == "Enemy")
            {
                flag = 1;

            }


        }

        // The side rays start 1.2 units either side on world x, widening the detected strip beyond
        // the single centre ray.
        TempVec3 = new Vector3(transform.position.x - 1.2f, transform.position.y, transform.position.z);
        Debug.DrawRay(TempVec3, Vector3.forward * raylength, Color.green);

        if (Physics.Raycast(TempVec3, Vector3.forward, out hit, raylength))
        {
            if (hit.collider.gameObject.tag == "Enemy")
            {
                flag = 1;

            }


        }

        TempVec3 = new Vector3(transform.position.x + 1.2f, transform.position.y, transform.position.z);
        Debug.DrawRay(TempVec3, Vector3.forward * raylength, Color.green);

        if (Physics.Raycast(TempVec3, Vector3.forward, out hit, raylength))
        {
            if (hit.collider.gameObject.tag == "Enemy")
            {
                flag = 1;

            }


        }

    }


}

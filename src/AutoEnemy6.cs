/*
 * Drives a computer-controlled car through its Rigidbody. Each physics step, FixedUpdate scales up
 * and caps the speed and pushes the car forward. It then holds x inside bounds chosen from the
 * saved "PlayerMode" value and calls SensorUse, whose three forward rays set the speed to a fixed
 * 40 when an object tagged Enemy is ahead. The coroutines carside and carsideleft loop through
 * timed lane changes: they pick a side from the current x, blink the matching light by starting
 * blinkright or blinkleft by name, and shift x in 16 small steps. Afterwards they reset MoveMove,
 * turn both lights off and stop the blinkers. Lane changes and the FixedUpdate clamp both write x,
 * so a lane target outside the bounds is pulled back each physics step.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Start and every lane change dereference right and left, so both lights must be assigned in the
/// inspector.
/// </summary>
public class AutoEnemy6 : MonoBehaviour
{
    /// <summary>
    /// Any inspector value is replaced in Start by the Rigidbody on this same object.
    /// </summary>
    public Rigidbody rb;
    /// <summary>
    /// Upper limit on velocity magnitude applied in FixedUpdate. The Enemy sensor override of 40 is
    /// applied after this cap, so it can exceed it.
    /// </summary>
    public float CarSpeed;
    public int givePoint;

    /// <summary>
    /// Either 0 or 1. SensorUse resets and sets it, and FixedUpdate reads it straight after in the
    /// same step.
    /// </summary>
    int flag;
    Vector3 direction;
    /// <summary>
    /// Shared by all three raycasts, so after SensorUse it holds whatever the last ray that ran
    /// wrote.
    /// </summary>
    RaycastHit hit;

    public Light right;
    public Light left;
    /// <summary>
    /// The x position sampled at the moment a lane change chooses its side.
    /// </summary>
    public float TempXX;
    /// <summary>
    /// Signed x offset to the lane target: plus or minus 100 in carside, plus or minus 15 in
    /// carsideleft, and 0 between lane changes.
    /// </summary>
    public int MoveMove;
    /// <summary>
    /// Holds the most recent "PlayerMode" read and is refreshed every physics step.
    /// </summary>
    int WayMode;

    void Start()
    {
        // Overwrites any inspector value with 1 on every start.
        givePoint = 1;
        rb = GetComponent<Rigidbody>();
        // Both indicators start dark and only light up while a lane change is in progress.
        right.enabled = false;
        left.enabled = false;
    }

    /// <summary>
    /// Toggles the right light every 0.1 s until StopCoroutine("blinkright") ends it. In one second
    /// it toggles 10 times, leaving the light in whatever state the last toggle set.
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
    /// Repeats forever: wait 3 s, blink for 1 s, then take 16 steps 0.03 s apart. One cycle lasts
    /// about 3 + 1 + 0.48 = 4.48 s.
    /// </summary>
    IEnumerator carside()
    {
        while (true)
        {
            yield return new WaitForSeconds(3f);

            // Only the x sampled here decides the direction. The car's x can still change during
            // the following 1 s wait, but the direction is already fixed.
            TempXX = rb.transform.position.x;
            MoveMove= 0;
            // x = 0.5 gives +100 (steer right) and x = 1 gives -100. Any x that is not NaN takes
            // one of the two branches.
            if (TempXX < 1f)
            {
                // Starting it by string name is what lets StopCoroutine("blinkright") at the end
                // of the cycle stop it.
                StartCoroutine("blinkright");
                yield return new WaitForSeconds(1);
                MoveMove = 100;

            }

            else if (TempXX >= 1f)
            {
                StartCoroutine("blinkleft");
                yield return new WaitForSeconds(1);
                MoveMove = -100;
            } 

            // These locals shadow nothing and only affect this coroutine. Changing delay changes
            // how long the move takes, not the distance moved.
            float delay = 0.03f; //how often we move
            float speed = 0.1f; //how fast we move
            
            yield return new WaitForSeconds(delay);
            // The target is rebuilt from the current x before every step, so the gap stays
            // MoveMove and each step moves the same distance. The motion is linear, not easing. y
            // and z are copied so that only x is written.
            Vector3 NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            // Only x changes. Each step covers speed * fixedDeltaTime of the gap, 0.1 * 0.02 = 0.2%
            // of 100 units, 0.2 units per step at any frame rate.
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);
            // The same step repeats 15 more times. With fixedDeltaTime 0.02, 16 steps of 0.2 units
            // move x about 3.2 units in 0.48 s.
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

            // Clearing MoveMove marks the lane change finished, so the value seen between cycles
            // is 0.
            MoveMove = 0;
            // A blinker stopped mid-cycle can leave its light on, so both lights are forced off
            // here. Stopping the blinkers does not reset the lights.
            left.enabled = false;
            right.enabled = false;
            // Both are stopped because only one of them was started; stopping a name that is not
            // running has no effect.
            StopCoroutine("blinkleft");
            StopCoroutine("blinkright");

        }
    }
    /// <summary>
    /// Same pattern as carside with gentler values. It waits 7 s, the split point is x = 11, the
    /// side target is ±15, and it takes 16 steps every 0.08 s at a factor of 0.5 * fixedDeltaTime.
    /// </summary>
    IEnumerator carsideleft()
    {
        while (true)
        {
            // The car only tests against x = 11 after the 7 s wait. With the 1 s blink and 16
            // steps at 0.08 s, one cycle is about 9.28 s.
            yield return new WaitForSeconds(7f);
            TempXX = rb.transform.position.x;
            MoveMove = 0;
            if (TempXX < 11f)
            {
                StartCoroutine("blinkright");
                yield return new WaitForSeconds(1);
                MoveMove = 15;
            }
            else if (TempXX >= 11f)
            {
                StartCoroutine("blinkleft");
                yield return new WaitForSeconds(1);
                MoveMove = -15;
            }

            // 16 steps of 0.15 units move x about 2.4 units in 1.28 s, with the indicator blinking
            // the whole time.
            float delay = 0.08f; //how often we move
            float speed = 0.5f; //how fast we move

            yield return new WaitForSeconds(delay);
            Vector3 NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            // Each step moves 1% of the 15-unit gap, 0.15 units.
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

            // Same cleanup as carside: MoveMove back to 0, both lights off, and both blinkers
            // stopped by name.
            MoveMove = 0;
            left.enabled = false;
            right.enabled = false;
            StopCoroutine("blinkleft");
            StopCoroutine("blinkright");

        }
    }

    /// <summary>
    /// The order matters: scale up, measure, push, cap, clamp x, sense, then override. Each later
    /// step can undo an earlier one within the same physics step.
    /// </summary>
    void FixedUpdate()
    {
        // Scaling by 1.5 every step grows speed quickly, for example 10, then 15, then 22.5, until
        // the cap below stops it.
        rb.velocity = rb.velocity * 1.5f;
        // Measured after the 1.5 scaling but before the force is applied, so the cap compares
        // against the scaled speed.
        float currentSpeed = rb.velocity.magnitude;
        // A world-space forward push of 10, independent of which way the car faces.
        rb.AddForce(Vector3.forward * 10f);

        // With CarSpeed 30, a scaled speed of 33.75 is cut to 30 in the same direction. Speeds at
        // or below CarSpeed are left as they are.
        if (currentSpeed > CarSpeed)
        {
            rb.velocity = rb.velocity.normalized * CarSpeed;
        }

        float _xPos = transform.position.x;

        // GetInt returns 0 when "PlayerMode" was never saved, which falls into the wider else
        // range.
        WayMode = PlayerPrefs.GetInt("PlayerMode");
        // Mode 2 keeps x in [2.6, 19.4]. Every other mode allows [-21, 19.4].
        if (WayMode == 2)
        {
            if (_xPos < 2.6f)
                _xPos = 2.6f;

            if (_xPos > 19.4f)
                _xPos = 19.4f;
        }
        else
        {
            if (_xPos < -21f)
                _xPos = -21f;

            if (_xPos > 19.4f)
                _xPos = 19.4f;
        }

        // Inside the bounds _xPos equals x and nothing changes. Outside them, Time.deltaTime
        // inside FixedUpdate equals fixedDeltaTime, so at 0.02 the car closes 20% of the overshoot
        // per step. A lane target of plus or minus 100 is held back this way.
        Vector3 _pos = rb.position;
        _pos.x = Mathf.Lerp(_pos.x, _xPos, 10 * Time.deltaTime);
        rb.position = _pos;

        // Must run before the flag check below, because SensorUse is what sets flag for this step.
        SensorUse();

        if (flag == 1)
        {
            // This replaces the capped speed with exactly 40 whenever an Enemy is sensed. On the
            // next step it is scaled by 1.5 to 60 and then capped again.
            rb.velocity = rb.velocity.normalized * 40f;
        }

    }

    /// <summary>
    /// Casts three 15-unit rays. One starts at the center along the car's local forward. Two start
    /// 1.2 units to each side along world forward. Any ray whose nearest hit is tagged Enemy sets
    /// flag to 1.
    /// </summary>
    void SensorUse()
    {
        // Reset every call, so flag only reflects what the rays see in this step.
        flag = 0;
        Vector3 rayOrigin;
        float dist = 15f;

        //레이저 발사
        direction = transform.TransformDirection(Vector3.forward);
        // Only a debug visual; it has no effect on the detection below.
        Debug.DrawRay(transform.position, direction * (dist), Color.green);

        // A raycast reports only the nearest collider. An Enemy behind a differently tagged object
        // on the same ray is not detected.
        if (Physics.Raycast(transform.position, direction, out hit, dist) && hit.collider.gameObject.tag == "Enemy")
        {
            flag = 1;
        }

        // Offset along world x, not the car's local right, so the side rays stay parallel to world
        // forward even when the car turns.
        rayOrigin = new Vector3(transform.position.x -1.2f , transform.position.y, transform.position.z);

        //레이저 발사
        Debug.DrawRay(rayOrigin, Vector3.forward * (dist), Color.green);

        // Uses world forward, unlike the center ray, which uses the car's own facing.
        if (Physics.Raycast(rayOrigin, Vector3.forward, out hit, dist) && hit.collider.gameObject.tag == "Enemy")
        {
            flag = 1;
        }


        // The right-hand ray mirrors the left one at +1.2, so the three rays span 2.4 units of
        // width.
        rayOrigin = new Vector3(transform.position.x + 1.2f, transform.position.y, transform.position.z);

        //레이저 발사
        Debug.DrawRay(rayOrigin, Vector3.forward * (dist), Color.green);

        // Overwrites hit, so after this call hit holds only this ray's result.
        if (Physics.Raycast(rayOrigin, Vector3.forward, out hit, dist) && hit.collider.gameObject.tag == "Enemy")
        {
            flag = 1;
        }

    }
}

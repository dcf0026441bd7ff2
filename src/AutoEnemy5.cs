/*
 * Moves a Rigidbody object forward at a capped speed while it shifts sideways at intervals,
 * flashing a left or right light before and during each sideways move. Start reads the
 * "PlayerMode" preference once to choose one of two lane-change coroutines. Both coroutines share
 * the MoveMove and TempXX fields, and they start and stop the blink coroutines by name.
 * FixedUpdate runs every physics step. It boosts and caps the velocity, pulls x back into the
 * range for the current mode, and then casts three forward rays. When any ray hits an object
 * tagged Enemy, it forces the speed to 40.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AutoEnemy5 : MonoBehaviour
{
    /// <summary>
    /// Start reassigns this from the object's own Rigidbody, which replaces any inspector value.
    /// Every movement in the class goes through it.
    /// </summary>
    public Rigidbody rb;
    /// <summary>
    /// Upper bound on speed, applied each FixedUpdate. The sensor branch can replace it afterwards
    /// with a speed of 40.
    /// </summary>
    public float CarSpeed;
    /// <summary>
    /// Start forces this to 1, overriding any inspector value.
    /// </summary>
    public int givePoint;
    /// <summary>
    /// Holds 1 when any of the three sensor rays hit an Enemy-tagged collider in the current
    /// physics step. SensorUse resets it to 0 before casting.
    /// </summary>
    int flag;
    Vector3 direction;
    /// <summary>
    /// Each raycast in SensorUse overwrites this.
    /// </summary>
    RaycastHit hit;
    public Light right;
    public Light left;
    /// <summary>
    /// Holds the x position sampled at the start of a lane change. It only chooses the direction
    /// and is not updated during the move.
    /// </summary>
    public float TempXX;
    /// <summary>
    /// Signed x offset of the Lerp target during a lane change. Positive values move toward larger
    /// x, negative values toward smaller x, and it is 0 while waiting.
    /// </summary>
    public int MoveMove;
    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key. So any value other than 2, including no
    /// saved value, selects carside and the wider x range.
    /// </summary>
    int WayMode;

    // Start is called before the first frame update
    void Start()
    {
        givePoint = 1;
        rb = GetComponent<Rigidbody>();
        right.enabled = false;
        left.enabled = false;
        WayMode = PlayerPrefs.GetInt("PlayerMode");

        // Only the routine chosen here runs for the life of the component. FixedUpdate re-reads
        // the preference for its clamp range, so a later change of the value alters the clamp but
        // not the lane-change timing.
        if (WayMode == 2)
            StartCoroutine(carsideleft());
        else
            StartCoroutine(carside());

    }
    /// <summary>
    /// Toggles the right light every 0.1 s, which is five on-off cycles per second, until a
    /// lane-change routine stops it by name. Stopping it leaves the light in whatever state the
    /// last toggle produced.
    /// </summary>
    IEnumerator blinkright()
    {
        while (true)
        {
            yield return new WaitForSeconds(.1f);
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
            yield return new WaitForSeconds(.1f);
            left.enabled = !left.enabled;
        }
    }

    /// <summary>
    /// Lane-change loop for every mode except 2. It waits 4 s, picks a direction from x, blinks for
    /// 1 s, then shifts x in 22 small steps 0.05 s apart (about 1.1 s) before clearing the light.
    /// </summary>
    IEnumerator carside()
    {
        while (true)
        {
            yield return new WaitForSeconds(4);
            TempXX = rb.transform.position.x;
            MoveMove = 0;

            // Below x = 1 the car moves toward larger x with the right light; at 1 or above it
            // moves toward smaller x with the left light. The two conditions are complementary, so
            // one branch always runs.
            if (TempXX < 1)
            {
                // Started by string so that the StopCoroutine calls with the same string at the
                // end of the loop can end it. Unity's string overload only stops coroutines that
                // were started by string.
                StartCoroutine("blinkright");
                // The light flashes for this second before any sideways motion begins.
                yield return new WaitForSeconds(1f);
                MoveMove = 40;
            }
            else if (TempXX >= 1)
            {
                StartCoroutine("blinkleft");
                yield return new WaitForSeconds(1f);
                MoveMove = -40;
            }

            float delay = 0.05f;
            // The Lerp factor is speed * fixedDeltaTime, 0.5 * 0.02 = 0.01 per step. So each step
            // moves only a small part of the way toward a target 40 units off, at any frame rate.
            float speed = 0.5f;
            yield return new WaitForSeconds(delay);
            // Each step targets the current x plus MoveMove and moves 1% of the way, which is 0.4
            // units for MoveMove = 40 at the default 0.02 s fixed step. The 22 steps together
            // shift x by about 8.8 units. Because the target is rebuilt from the new position each
            // time, every step covers the same distance instead of slowing down.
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

            // Ends the lane change. The lights are switched off explicitly because stopping a
            // blink coroutine can leave its light on. Both names are stopped so the code need not
            // track which branch ran.
            MoveMove = 0;
            right.enabled = false;
            left.enabled = false;
            StopCoroutine("blinkleft");
            StopCoroutine("blinkright");
        }
    }
    /// <summary>
    /// Lane-change loop for mode 2. It waits 10 s and decides the direction at x = 11, the midpoint
    /// of this mode's 2.6 to 19.4 clamp range. It then blinks for 1 s and moves in 16 steps 0.03 s
    /// apart (about 0.48 s).
    /// </summary>
    IEnumerator carsideleft()
    {
        while (true)
        {
            yield return new WaitForSeconds(10);
            TempXX = rb.transform.position.x;
            MoveMove = 0;

            if (TempXX < 11)
            {
                StartCoroutine("blinkright");
                yield return new WaitForSeconds(1f);
                MoveMove = 100;
            }
            else if (TempXX >= 11)
            {
                StartCoroutine("blinkleft");
                yield return new WaitForSeconds(1f);
                MoveMove = -100;
            }

            float delay = 0.03f;
            // Here the factor is 0.1 * fixedDeltaTime, 0.002, so each
            // step moves less than in carside even though the target offset is larger.
            float speed = 0.1f;
            yield return new WaitForSeconds(delay);
            // With MoveMove = ±100 and a factor of 0.002, each step moves 0.2 units. The 16 steps
            // therefore shift x by about 3.2 units at the default fixed step.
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

            // Same cleanup as in carside (lights off, both blink coroutines stopped) before the
            // next 10 s wait.
            MoveMove = 0;
            right.enabled = false;
            left.enabled = false;
            StopCoroutine("blinkleft");
            StopCoroutine("blinkright");
        }
    }

    /// <summary>
    /// Runs each physics step in this order: speed, then the x clamp, then the sensors. The sensor
    /// override at the end therefore has the final say on velocity.
    /// </summary>
    private void FixedUpdate()
    {

        // Velocity grows by 1.5x each step and is capped right after, so speed climbs
        // geometrically up to CarSpeed. A zero velocity stays zero here; only the forward force
        // starts it moving.
        rb.velocity = rb.velocity * 1.5f;
        // currentSpeed is read before AddForce, and the force only takes effect during the physics
        // simulation. So the cap below sees the scaled velocity without this step's push. Example:
        // a speed of 20 with CarSpeed 25 becomes 30 and is cut to 25.
        float currentSpeed = rb.velocity.magnitude; rb.AddForce(Vector3.forward * 10f);
        if (currentSpeed > CarSpeed) { rb.velocity = rb.velocity.normalized * CarSpeed; }

        // Xpos starts as the current x and is clamped to the range of the active mode: 2.6 to 19.4
        // in mode 2, and -21 to 19.4 otherwise.
        float Xpos = transform.position.x;
        WayMode = PlayerPrefs.GetInt("PlayerMode");
        if (WayMode == 2)
        {
            if (Xpos < 2.6f)
            {
                Xpos = 2.6f;
            }
            if (Xpos > 19.4f)
            {
                Xpos = 19.4f;
            }
        }
        else
        {
            if (Xpos < -21f)
            {
                Xpos = -21f;
            }
            if (Xpos > 19.4f)
            {
                Xpos = 19.4f;
            }
        }


        Vector3 NewPos = rb.position;
        // Inside the range, Xpos equals x and this line does nothing. Outside it, Time.deltaTime
        // inside FixedUpdate is the fixed step, so at 0.02 s the factor is 0.2 and x closes 20% of
        // the overshoot per step. Example: x = 21 becomes 21 - 0.2 × 1.6 = 20.68.
        NewPos.x = Mathf.Lerp(NewPos.x, Xpos, 10 * Time.deltaTime);
        rb.position = NewPos;


        // The override sets speed to exactly 40 along the current direction, regardless of
        // CarSpeed, so it may be faster or slower than the cap. With zero velocity the normalized
        // vector is zero and nothing changes.
        SensorUse();
        if (flag == 1)
        {
            rb.velocity = rb.velocity.normalized * 40f;
        }
    }

    /// <summary>
    /// Casts three 15-unit rays and sets flag when any ray's first hit carries the Enemy tag.
    /// Raycast reports only the nearest collider, so an Enemy behind another object is not
    /// detected.
    /// </summary>
    void SensorUse()
    {

        flag = 0;
        Vector3 pos;

        float SensorLen = 15f;
        // The centre ray follows the object's own forward axis, while the side rays use world
        // forward, so the rays diverge when the object is rotated.
        direction = transform.TransformDirection(Vector3.forward);
        // Debug.DrawRay only draws in the editor's Scene view, to show the sensor length. It has
        // no effect on detection.
        Debug.DrawRay(transform.position, direction * SensorLen, Color.green);
        if (Physics.Raycast(transform.position, direction, out hit, SensorLen))
        {
            if (hit.collider.gameObject.tag == "Enemy")
                flag = 1;
        }


        // The side rays start 1.2 units left and right in world x, widening the sensed strip to
        // about 2.4 units.
        pos = new Vector3(transform.position.x - 1.2f, transform.position.y, transform.position.z);
        Debug.DrawRay(pos, (Vector3.forward) * SensorLen, Color.green);
        if (Physics.Raycast(pos, (Vector3.forward), out hit, SensorLen))
        {
            if (hit.collider.gameObject.tag == "Enemy")
                flag = 1;
        }

        pos = new Vector3(transform.position.x + 1.2f, transform.position.y, transform.position.z);

        Debug.DrawRay(pos, (Vector3.forward) * SensorLen, Color.green);
        if (Physics.Raycast(pos, (Vector3.forward), out hit, SensorLen))
        {
            if (hit.collider.gameObject.tag == "Enemy")
                flag = 1;
        }
    }
}

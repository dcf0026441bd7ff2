/*
 * Drives an AI car along world +Z under physics, keeps its x inside a lane range, and sets its
 * speed to a fixed 40 when something tagged Enemy is ahead. Each FixedUpdate scales and caps the
 * velocity, pushes the car forward, eases x back into a range chosen by the PlayerMode preference,
 * and then calls SensorUse. The flag that SensorUse leaves behind decides the final speed
 * override. Two lane-change coroutines, while running, pick a side from the current x, blink the
 * matching light, nudge x in sixteen small steps and then stop the blinking.
 */
using UnityEngine;
using System.Collections;

public class AutoEnemy7 : MonoBehaviour
{
    /// <summary>
    /// Start replaces this with GetComponent, so any value set in the inspector is not kept.
    /// </summary>
    public Rigidbody rb;
    /// <summary>
    /// Speed cap applied in FixedUpdate; the enemy-ahead override of 40 ignores it.
    /// </summary>
    public float CarSpeed;
    public int givePoint;
    /// <summary>
    /// SensorUse resets this to 0 on every call and sets it to 1 on any Enemy hit, so it reflects
    /// only the latest physics step.
    /// </summary>
    int flag;

    /// <summary>
    /// Scratch values for SensorUse; each of its three raycasts overwrites hit, so afterwards it
    /// holds only the last ray's result.
    /// </summary>
    Vector3 direction;
    RaycastHit hit;

    /// <summary>
    /// Both lights must be assigned in the inspector, because Start and the blink coroutines use
    /// them without a null check.
    /// </summary>
    public Light right;
    public Light left;
    /// <summary>
    /// The x sampled at the start of a lane-change cycle, used to choose which side to move toward.
    /// </summary>
    public float TempXX;
    /// <summary>
    /// Per-step lane offset: 0 while idle, ±100 in carside and ±15 in carsideleft, set back to 0
    /// after the sixteenth step.
    /// </summary>
    public int MoveMove;
    /// <summary>
    /// Re-read from PlayerPrefs on every FixedUpdate, so a mode change takes effect on the next
    /// physics step.
    /// </summary>
    int WayMode;
    // Use this for initialization
    void Start()
    {
        // Forces 1 whatever the inspector holds.
        givePoint = 1;
        rb = GetComponent<Rigidbody>();

        // Both signals start dark; only the blink coroutines switch them on.
        right.enabled = false;
        left.enabled = false;
    }

   

    /// <summary>
    /// Toggles the right light every 0.1 s with no exit; it ends only through StopCoroutine with
    /// the same string name, which works because it is always started by name.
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
    /// Repeating lane change: each cycle waits 2 s, picks a side, signals for 1 s, then drifts x in
    /// sixteen 0.03 s steps, about 3.5 s per cycle in all.
    /// </summary>
    IEnumerator carside()
    {
        while (true)
        {
            yield return new WaitForSeconds(2.0f);
            TempXX = rb.transform.position.x;
            MoveMove = 0;
            // An x below 1 moves right (+100) and anything else moves left (-100); the two
            // conditions are complements, so exactly one branch runs.
            if (TempXX < 1.0f)
            {
                // A new blinker is started each cycle; the stops at the end of the cycle keep them
                // from piling up.
                StartCoroutine("blinkright");
                yield return new WaitForSeconds(1.0f);
                MoveMove = 100;
            }
            else if (TempXX >= 1.0f)
            {
                StartCoroutine("blinkleft");
                yield return new WaitForSeconds(1.0f);
                MoveMove = -100;
            }

            float delay = 0.03f;

            float speed = 0.1f;
            yield return new WaitForSeconds(delay);
            // The target is always the current x plus MoveMove, so every step moves exactly
            // MoveMove × speed × fixedDeltaTime. With a 0.02 s fixed step that is 100 × 0.1 × 0.02
            // = 0.2 units, or about 3.2 units over the sixteen steps.
            Vector3 NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            // Each step only moves a fraction of the way, speed times fixedDeltaTime, toward a
            // target that is recomputed from the new position. Because of this, the total drift is
            // much smaller than MoveMove.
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
            // Both lights are cleared before the blinkers stop. No blinker can resume between
            // these lines, so the lights stay off until the next cycle starts one.
            MoveMove = 0;
            
            left.enabled = false;
            right.enabled = false;
            StopCoroutine("blinkleft");
            StopCoroutine("blinkright");

        }
    }

    /// <summary>
    /// Same pattern as carside, but with an 11 s wait, a threshold at x = 11, an offset of ±15 and
    /// 0.08 s steps, so a cycle lasts roughly 13.3 s.
    /// </summary>
    IEnumerator carsideleft()
    {
        while (true)
        {
            yield return new WaitForSeconds(11.0f);
            TempXX = rb.transform.position.x;
            MoveMove = 0;
            if (TempXX < 11.0f)
            {
                StartCoroutine("blinkright");
                yield return new WaitForSeconds(1.0f);
                MoveMove = 15;
            }
            else if (TempXX >= 11.0f)
            {
                StartCoroutine("blinkleft");
                yield return new WaitForSeconds(1.0f);
                MoveMove = -15;
            }

            float delay = 0.08f;

            // Each step moves 15 × 0.5 × fixedDeltaTime. With a 0.02 s step that is 0.15 units, or
            // about 2.4 units over the sixteen steps.
            float speed = 0.5f;
            yield return new WaitForSeconds(delay);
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
            MoveMove = 0;
            
            left.enabled = false;
            right.enabled = false;
            StopCoroutine("blinkleft");
            StopCoroutine("blinkright");

        }
    }

    void FixedUpdate()
    {
        // Scaling by 1.5 every step grows the speed geometrically until the cap below trims it;
        // with CarSpeed 30, a velocity of 25 becomes 37.5 and is then cut back to 30.
        rb.velocity = rb.velocity * 1.5f;
        // The magnitude is read after the scaling but before the force, because AddForce changes
        // velocity only when the physics step runs.
        float carvelocity = rb.velocity.magnitude;
        rb.AddForce(Vector3.forward * 10.0f);
        // A zero velocity stays zero through the scaling and the normalizing, so only the added
        // force gets a stopped car moving.
        if (carvelocity > CarSpeed)
        {
            rb.velocity = rb.velocity.normalized * CarSpeed;
        }
        float x = transform.position.x;
        WayMode = PlayerPrefs.GetInt("PlayerMode");
        // Mode 2 narrows the allowed x range to 2.6…19.4; any other value allows -21…19.4.
        if (WayMode == 2)
        {
            if (x < 2.6f)
            {
                x = 2.6f;
            }
            if (x > 19.4f)
            {
                x = 19.4f;
            }
        }
        else
        {
            if (x < -21.0f)
            {
                x = -21.0f;
            }
            if (x > 19.4f)
            {
                x = 19.4f;
            }
        }
        
        Vector3 pos1 = rb.position;
        // This eases x rather than snapping it, because Time.deltaTime inside FixedUpdate is the
        // fixed step. At 0.02 s the factor is 0.2, so a car at x = -5 in mode 2 moves to -5 + 0.2
        // × 7.6 = -3.48 this step. Inside the range the target equals x, and nothing changes.
        pos1.x = Mathf.Lerp(pos1.x, x, 10.0f * Time.deltaTime);

        rb.position = pos1;

        // Sensing runs after the speed cap, so its override below has the last word on velocity
        // this step.
        SensorUse();

        if (flag == 1)
        {
            // Sets the speed to exactly 40 regardless of CarSpeed, so with an enemy ahead the car
            // can go faster than the cap, or slower than it.
            rb.velocity = rb.velocity.normalized * 40.0f;
        }
    }

    void SensorUse()
    {
        // Cleared first, so a step with no detection leaves flag at 0 rather than carrying an old
        // hit forward.
        flag = 0;
        Vector3 position;
        float rayLength = 15.0f;
        // The centre ray follows the car's own facing, while the two side rays use world forward,
        // so the rays diverge when the car is rotated.
        direction = transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(transform.position, direction * rayLength, Color.green);
        if (Physics.Raycast(transform.position, direction, out hit, rayLength))
        {

            if (hit.collider.gameObject.tag == "Enemy")
            {
                flag = 1;

            }
        }
        // The side rays start 1.2 units left and right of centre on world x; a hit on any one of
        // the three rays is enough to set flag.
        position = new Vector3(transform.position.x - 1.2f, transform.position.y, transform.position.z);
        Debug.DrawRay(position, Vector3.forward * rayLength, Color.green);
        if (Physics.Raycast(position, Vector3.forward, out hit, rayLength))
        {

            if (hit.collider.gameObject.tag == "Enemy")
            {
                flag = 1;

            }
        }
        position = new Vector3(transform.position.x + 1.2f, transform.position.y, transform.position.z);
        Debug.DrawRay(position, Vector3.forward * rayLength, Color.green);
        if (Physics.Raycast(position, Vector3.forward, out hit, rayLength))
        {

            if (hit.collider.gameObject.tag == "Enemy")
            {
                flag = 1;

            }
        }
    }


}

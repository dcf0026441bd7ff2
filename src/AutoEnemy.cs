/*
 * Drives a car that pushes itself forward each physics step under a speed cap, keeps its x inside
 * a band, and swerves sideways on a timer with a blinking side light. Start reads the "PlayerMode"
 * preference once to choose the swerve loop: mode 2 runs carsideleft, and any other value runs
 * carside. Both loops share MoveMove and TempXX, and they start and stop the blink coroutines by
 * string name, so those strings must match the method names. Each FixedUpdate scales and caps
 * velocity, pulls x back toward the band, then runs SensorUse, whose flag can force the speed to
 * 40.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AutoEnemy : MonoBehaviour {
    /// <summary>
    /// Start replaces any Inspector value with GetComponent&lt;Rigidbody&gt;(), so the car needs a
    /// Rigidbody on the same GameObject.
    /// </summary>
    public Rigidbody rb;

    /// <summary>
    /// Upper bound on velocity magnitude, applied in FixedUpdate after the 1.5× scaling. It is
    /// bypassed on steps where a sensor ray hits an "Enemy", which set the speed to 40 instead.
    /// </summary>
    public float CarSpeed;

    /// <summary>
    /// Start resets this to 1, overriding any value set in the Inspector.
    /// </summary>
    public int givePoint;

    /// <summary>
    /// Set to 1 when any of the three sensor rays hits an "Enemy"-tagged collider in the current
    /// SensorUse call. It is cleared to 0 at the start of every call, so it never carries over
    /// between physics steps.
    /// </summary>
    int flag; 

    Vector3 direction;
    /// <summary>
    /// Shared by all three raycasts, so after SensorUse it holds whichever ray wrote it last.
    /// </summary>
    RaycastHit hit;

    public float turn;

    /// <summary>
    /// Must be assigned in the Inspector, because Start switches both lights off and would throw on
    /// a missing reference.
    /// </summary>
    public Light right;

    public Light left;

    /// <summary>
    /// Read in Start to pick the swerve loop and read again every FixedUpdate for the x band.
    /// Changing the preference mid-run changes the clamp but not the loop that is already running.
    /// </summary>
    int WayMode;

    /// <summary>
    /// The x position sampled at the start of each swerve cycle; only the side of the threshold it
    /// falls on matters.
    /// </summary>
    public float TempXX;

    /// <summary>
    /// Signed x offset of the swerve target: ±40 in carside, ±100 in carsideleft, and 0 between
    /// swerves.
    /// </summary>
    public int MoveMove;
    // Start is called before the first frame update
    void Start()
    {
        givePoint = 1;
        rb = GetComponent<Rigidbody>();
        right.enabled = false;
        left.enabled = false;
        // GetInt returns 0 when the key is missing, so a fresh install takes the carside branch.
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
    /// Toggles the light every 0.1 s, giving 0.1 s on and 0.1 s off, until a swerve loop stops it
    /// by name. It must be started with the string overload for StopCoroutine("blinkright") to find
    /// it.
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
    /// Each cycle waits 1 s, signals for 1 s, then makes 22 nudges 0.05 s apart, about 1.1 s or
    /// more since waits end on frame boundaries. Each nudge moves 0.4 units, so a swerve shifts x
    /// by about 8.8 units.
    /// </summary>
    IEnumerator carside()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            TempXX = rb.transform.position.x;

            MoveMove = 0;

            // Below 1 the car swerves toward +x, otherwise toward −x. If x is NaN, neither branch
            // runs and MoveMove stays 0, so that cycle neither moves nor blinks.
            if (TempXX < 1)
            {
                // The light blinks during the 1 s wait, before any sideways motion starts.
                StartCoroutine("blinkright");

                yield return new WaitForSeconds(1);

                MoveMove = 40;
            }
            else if (TempXX >= 1)
            {
                StartCoroutine("blinkleft");

                yield return new WaitForSeconds(1);
                MoveMove = -40;
            }


            float delay = 0.05f;

            float speed = 0.5f;


            yield return new WaitForSeconds(delay);
            // The target is rebuilt from the current position on every step, so the gap stays a
            // full MoveMove. Each Lerp therefore moves a constant distance instead of easing in.
            Vector3 NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);

            // t is 0.5 × 0.02 = 0.01 at any frame rate, 1% of the 40-unit offset or 0.4 units
            // along x per step.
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

            // Zeroed so the next cycle starts from a neutral offset before it picks a direction.
            MoveMove = 0;

            // Both are stopped because the loop does not record which one it started. Stopping one
            // that is not running does nothing.
            StopCoroutine("blinkleft");
            StopCoroutine("blinkright");
            // Forced off because the blink may be stopped mid-toggle with its light still lit.
            left.enabled = false;
            right.enabled = false;

        }
    }

    /// <summary>
    /// Same pattern as carside, with a 4 s pause, a threshold of 11, a ±100 offset and 16 nudges
    /// 0.03 s apart. At 0.2 units each, one swerve shifts x by about 3.2 units over roughly 0.5 s.
    /// </summary>
    IEnumerator carsideleft()
    {
        while (true)
        {
            yield return new WaitForSeconds(4);
            TempXX = rb.transform.position.x;

            MoveMove = 0;

            // 11 is the midpoint of this mode's clamp band, (2.6 + 19.4) / 2, so the car always
            // swerves toward the wider side of the band.
            if (TempXX < 11)
            {
                StartCoroutine("blinkright");

                yield return new WaitForSeconds(1);

                MoveMove = 100;
            }
            else if (TempXX >= 11)
            {
                StartCoroutine("blinkleft");

                yield return new WaitForSeconds(1);
                MoveMove = -100;
            }


            // A shorter delay than carside, so this mode's swerve finishes sooner.
            float delay = 0.03f;

            float speed = 0.1f;


            yield return new WaitForSeconds(delay);
            Vector3 NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);

            // t is 0.1 × 0.02 = 0.002 of the 100-unit offset, 0.2 units per step, so this mode
            // drifts less per step than carside.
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


            // The same cleanup as at the end of carside.
            MoveMove = 0;

            StopCoroutine("blinkleft");
            StopCoroutine("blinkright");
            left.enabled = false;
            right.enabled = false;

        }
    }


    // Update is called once per frame
    void Update()
    {


    }

    void FixedUpdate()
    {
        // Velocity grows 1.5× every physics step before the cap is checked. For example, 10
        // becomes 15 and, with CarSpeed 12, is cut back to 12, so the car settles at CarSpeed. The
        // magnitude is sampled before AddForce, whose push is applied only during the physics
        // simulation.
        rb.velocity = rb.velocity * 1.5f;
        float tempSpeed = rb.velocity.magnitude;

        rb.AddForce(Vector3.forward * 10);

        // The cap keeps the current direction and only rescales the length. At zero velocity,
        // normalized is the zero vector, so the car stays still.
        if (tempSpeed > CarSpeed)
        {
            rb.velocity = rb.velocity.normalized * CarSpeed;
        }

        // x is clamped to [2.6, 19.4] in mode 2 and to [−21, 19.4] otherwise. Inside the band
        // desiredX equals x, so the Lerp below changes nothing.
        float desiredX = transform.position.x;

        WayMode = PlayerPrefs.GetInt("PlayerMode");
        if (WayMode == 2)
        {
            if (desiredX < 2.6f)
            {
                desiredX = 2.6f;
            }
            if (desiredX > 19.4f)
            {
                desiredX = 19.4f;
            }
        }
            
        //ALL THE WAY
        else
        {
            if (desiredX < -21f)
            {
                desiredX = -21f;
            }
            if (desiredX > 19.4f)
            {
                desiredX = 19.4f;
            }
        }

        Vector3 position = rb.position;
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so t is 0.2 at the default
        // 0.02. A mode-2 car at x = 22 moves to 22 + (19.4 − 22) × 0.2 = 21.48, pulling swerves
        // that overshoot back into the band over several steps.
        position.x = Mathf.Lerp(position.x, desiredX, 10 * Time.deltaTime);
        rb.position = position;



        // The sensor runs after the speed cap, so when it fires it sets the final speed for this
        // step to exactly 40 along the current heading.
        SensorUse();
        if (flag == 1)
        {
            rb.velocity = rb.velocity.normalized * 40;
        }
    }

    /// <summary>
    /// Casts three 15-unit rays: one from the centre along the car's local forward, and two from
    /// 1.2 units either side in world x along world +z. Only the first collider each ray reaches is
    /// checked, so an "Enemy" behind another object does not set flag.
    /// </summary>
    void SensorUse()
    {
        flag = 0;
        direction = transform.TransformDirection(Vector3.forward);

        float rayLength = 15f;

        Vector3 rayCastOffset;

        // DrawRay only draws lines in the editor's Scene view, where gizmos are visible, and has
        // no effect on physics.
        Debug.DrawRay(transform.position, direction * rayLength, Color.green);


        if (Physics.Raycast(transform.position, direction, out hit, rayLength))
        {
            // Exact string comparison against the GameObject's tag, so the tag must be spelled
            // "Enemy" on the other cars.
            if (hit.collider.gameObject.tag == "Enemy")
            {
                flag = 1;

            }
        }

        // The side offsets use world x and world forward, not the car's own axes, so if the car
        // rotates these two rays stay aligned to the world while the centre ray turns with the
        // car.
        rayCastOffset = new Vector3(transform.position.x - 1.2f, transform.position.y, transform.position.z);
        Debug.DrawRay(rayCastOffset, Vector3.forward * rayLength, Color.green);
        if (Physics.Raycast(rayCastOffset, Vector3.forward, out hit, rayLength))
        {
            if (hit.collider.gameObject.tag == "Enemy")
            {
                flag = 1;
            }
        }

        rayCastOffset = new Vector3(transform.position.x + 1.2f, transform.position.y, transform.position.z);
        Debug.DrawRay(rayCastOffset, Vector3.forward * rayLength, Color.green);
        if (Physics.Raycast(rayCastOffset, Vector3.forward, out hit, rayLength))
        {
            if (hit.collider.gameObject.tag == "Enemy")
            {
                flag = 1;
                

            }
        }
    }
}

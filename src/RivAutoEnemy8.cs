/*
 * Moves a rigidbody car along a road and makes it change lanes now and then. Each physics step
 * boosts the velocity by half, caps it at CarSpeed, adds a push toward -z, eases x back into the
 * band -21 to -6.9, and then forces the speed to 40 if a forward ray meets an Enemy-tagged object.
 * The lane-change coroutine launched in Start never exits: each cycle flashes one light for 1 s,
 * steps the car sideways 16 times at 0.08 s intervals, then stops the flashing. FixedUpdate reads
 * the sensor result that SensorUse has just stored in flag.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Same behaviour as the other traffic car, except that lane changes use a 12 s period, an x split
/// at -14, and 20-unit moves.
/// </summary>
public class RivAutoEnemy8: MonoBehaviour
{
    public Rigidbody rb;
    /// <summary>
    /// Upper speed applied after the boost in FixedUpdate; an Enemy detection afterwards sets 40
    /// whatever this holds.
    /// </summary>
    public float CarSpeed;

    /// <summary>
    /// Sensor result, 0 or 1: set by SensorUse each step and tested straight after in FixedUpdate.
    /// </summary>
    int flag;
    private Vector3 direction;
    /// <summary>
    /// Receives the result of each of the three raycasts in turn.
    /// </summary>
    RaycastHit hit;

    public Light right;
    public Light left;

    /// <summary>
    /// x position read once per lane change to choose its direction.
    /// </summary>
    public float TempXX;
    /// <summary>
    /// Sideways offset used by the 16 steps: 20 or -20 during a change, 0 otherwise.
    /// </summary>
    public int MoveMove;

    void Start()
    {
        // This overrides any Inspector value for rb; right and left must be assigned or the next
        // lines throw.
        rb = GetComponent<Rigidbody>();
        right.enabled = false;
        // Starting both lights off gives each blinker a known phase: its first toggle switches the
        // light on.
        left.enabled = false;
        // The only launch of the lane-change loop, which runs until the object goes away.
        StartCoroutine(carsideleft());
    }

    /// <summary>
    /// Toggles the right light every 0.1 s, for 0.1 s on and 0.1 s off, until carsideleft stops it;
    /// the name-based start is needed so that StopCoroutine("blinkright") can find it.
    /// </summary>
    IEnumerator blinkright()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f); //wait
            right.enabled = !right.enabled; //change the light state to the opposite of what it currently is. So if it's on, turn it off, and vice versa.

        }
    }

    /// <summary>
    /// Same as blinkright but for the left light.
    /// </summary>
    IEnumerator blinkleft()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f); //wait
            left.enabled = !left.enabled; //change the light state to the opposite of what it currently is. So if it's on, turn it off, and vice versa.

        }
    }

    IEnumerator carsideleft()
    {
        while (true)
        {
            // A full cycle takes about 12 + 1 + 16 × 0.08 = 14.28 s, plus frame rounding.
            yield return new WaitForSeconds(12);

            TempXX = rb.transform.position.x;
            MoveMove = 0;
            // The split at -14 decides the direction: cars left of it head toward +x, the rest
            // toward -x.
            if (TempXX < -14)
            {
                StartCoroutine("blinkleft");
                // The light flashes for 1 s before the car starts to move.
                yield return new WaitForSeconds(1);
                MoveMove = 20;
            }
            else if (TempXX >= -14)
            {
                StartCoroutine("blinkright");
                yield return new WaitForSeconds(1);
                MoveMove = -20;
            }
            float delay = 0.08f;
            float speed = 0.5f;
            yield return new WaitForSeconds(delay);
            // Each step builds a fresh target 20 units from the current x, so the steps stay equal
            // in size: over 16 steps x moves about 16 × 0.2 = 3.2 units with a 0.02 s physics
            // step. Example: from x = -20 the car ends near -16.8, still below -14, so the next
            // cycle heads toward +x again.
            var NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            // The blend fraction is speed * Time.fixedDeltaTime, 0.01 at any frame rate, so
            // each step covers about 1% of the 20-unit offset, roughly 0.2 units.
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);

            yield return new WaitForSeconds(delay);
            NewPos = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);

            // Clears the offset, switches both lights off from whatever state they were in, and
            // stops both blinkers by name; stopping the unused one has no effect.
            MoveMove = 0;
            left.enabled = false;
            right.enabled = false;
            StopCoroutine("blinkleft");
            StopCoroutine("blinkright");
        }
    }

    /// <summary>
    /// The steps run in this order so that the sensor's speed of 40 comes after the CarSpeed cap
    /// and overrides it.
    /// </summary>
    void FixedUpdate()
    {
        // A 50% boost each step: a speed of 8 becomes 12, and if CarSpeed is 10 the cap below
        // trims it back to 10.
        rb.velocity = rb.velocity * 1.5f;
        float CacheSpeed = rb.velocity.magnitude;
        // The push toward -z is applied in the physics simulation after this method, so the speed
        // measured above leaves it out.
        rb.AddForce(Vector3.back * 10);
        if (CacheSpeed > CarSpeed)
        {
            rb.velocity = rb.velocity.normalized * CarSpeed;
        }
        // Clamp target for x: -30 becomes -21, -5 becomes -6.9, and values inside the band stay as
        // they are, so the Lerp below leaves them unchanged.
        float RoadCache = transform.position.x;

        if (RoadCache < -21)
        {
            RoadCache = -21f;
        }
        if (RoadCache > -6.9)
        {
            RoadCache = -6.9f;
        }

        Vector3 TempPos = rb.position;
        // In FixedUpdate, Time.deltaTime equals the fixed step, so with 0.02 s the factor is 0.2:
        // x = -5 moves to -5.38 toward -6.9.
        TempPos.x = Mathf.Lerp(TempPos.x, RoadCache, 10 * Time.deltaTime);
        rb.position = TempPos;

        // flag holds only this step's sensor result, because SensorUse zeroes it first.
        SensorUse();
        if (flag == 1)
        {
            // Keeps the current direction and sets the speed to exactly 40; a car at rest stays at
            // rest because its normalized velocity is zero.
            rb.velocity = rb.velocity.normalized * 40;
        }

    }


    /// <summary>
    /// Sets flag to 1 when any of three 15-unit rays hits an Enemy-tagged collider, and otherwise
    /// leaves it 0. The first ray follows the object's forward axis; the other two start 1.2 units
    /// to either side in world x and always point along world +z.
    /// </summary>
    void SensorUse()
    {
        flag = 0;
        Vector3 AIray;
        float RayDistance = 15;
        // center
        direction = transform.TransformDirection(Vector3.forward);
        // The drawn ray shows up only in the Scene view and has no effect on detection.
        Debug.DrawRay(transform.position, direction * RayDistance, Color.green);
        if (Physics.Raycast(transform.position, direction, out hit, RayDistance))
        {
            // Only the nearest hit on each ray is tested, so an untagged object in front blocks
            // detection of an Enemy behind it.
            if (hit.collider.gameObject.tag == "Enemy")
            { flag = 1; }
        }
        //center-left
        AIray = new Vector3(transform.position.x - 1.2f, transform.position.y, transform.position.z);
        Debug.DrawRay(AIray, Vector3.forward * RayDistance, Color.green);
        if (Physics.Raycast(AIray, Vector3.forward, out hit, RayDistance))
        {
            if (hit.collider.gameObject.tag == "Enemy")
            { flag = 1; }
        }
        //center-right
        AIray = new Vector3(transform.position.x + 1.2f, transform.position.y, transform.position.z);
        Debug.DrawRay(AIray, Vector3.forward * RayDistance, Color.green);
        if (Physics.Raycast(AIray, Vector3.forward, out hit, RayDistance))
        {
            if (hit.collider.gameObject.tag == "Enemy")
            { flag = 1; }
        }
    }


}

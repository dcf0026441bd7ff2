/*
 * Drives one car through physics and a timed lane-change loop. FixedUpdate boosts the Rigidbody's
 * speed up to the CarSpeed cap and pushes it along -z. It then pulls x back into the band -21 to
 * -6.9 and casts three forward rays. A hit tagged "Enemy" sets flag, which forces the speed to 40.
 * Alongside this, the carsideleft coroutine started in Start flashes one light, shifts x a few
 * units sideways in small steps, then turns the lights off and repeats. Both paths write the same
 * body's position, so a sideways move can be pulled back by the x clamp.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RivAutoEnemy2 : MonoBehaviour {

    /// <summary>
    /// Start replaces this with the object's own Rigidbody, so any value set in the Inspector is
    /// overwritten.
    /// </summary>
    public Rigidbody rb;

    /// <summary>
    /// Upper limit on velocity magnitude, applied in FixedUpdate; a sensor hit still sets the speed
    /// to 40 for that step, whether that is above or below this cap.
    /// </summary>
    public float CarSpeed;
    /// <summary>
    /// Set to 1 when SensorUse saw an "Enemy" hit during the current physics step, otherwise 0; it
    /// is reset at the start of every SensorUse call.
    /// </summary>
    int flag=0;

    Vector3 direction;
    /// <summary>
    /// Scratch result shared by the three raycasts; each cast overwrites it, and it is read only
    /// right after its own cast.
    /// </summary>
    RaycastHit hit;


    /// <summary>
    /// Toggled by blinkright and blinkleft; both lights must be assigned, because Start uses them
    /// at once.
    /// </summary>
    public Light right;
    public Light left;

    /// <summary>
    /// The x position sampled at the start of each lane-change cycle; only the direction branch
    /// reads it.
    /// </summary>
    public float TempXX;
    /// <summary>
    /// Sideways offset of the per-step target: 20, -20, or 0 between moves.
    /// </summary>
    public int MoveMove;


    // Start is called before the first frame update
    void Start() {
        rb = GetComponent<Rigidbody>();
        right.enabled = false;
        left.enabled = false;
        // The loop inside never exits on its own, so one call keeps the cycles going.
        StartCoroutine(carsideleft());
    }

    /// <summary>
    /// Flips the right light every 0.1 s, about five flashes a second, until carsideleft stops it
    /// by name.
    /// </summary>
    IEnumerator blinkright() {
        while(true) {
            yield return new WaitForSeconds(0.1f);
            right.enabled = right.enabled ? false : true;
        }
    }

    IEnumerator blinkleft() {
        while(true) {
            yield return new WaitForSeconds(0.1f);
            left.enabled = left.enabled ? false : true;
        }
    }

    /// <summary>
    /// Each cycle waits 2 s, picks a direction from x, and blinks that side for 1 s. It then moves
    /// in 16 steps that are 0.08 s apart and clears the offset and lights. That is 2 + 1 + 16 ×
    /// 0.08 = 4.28 s per cycle, plus frame rounding.
    /// </summary>
    IEnumerator carsideleft() {
        while(true) {
            float SlowDelay = 2;
            yield return new WaitForSeconds(SlowDelay);
            TempXX = rb.transform.position.x; //TempXXResult
            MoveMove = 0; //MoveMove

            // The split at -14 lies in the middle of the clamped band of -21 to -6.9, so the car
            // heads for the other half of the band.
            if (TempXX < -14) {
                // Started by string name so that StopCoroutine("blinkleft") at the end of the
                // cycle can stop it.
                StartCoroutine("blinkleft");
                yield return new WaitForSeconds(1);
                // Set only after the 1 s wait, so the light flashes before any sideways movement
                // begins.
                MoveMove = 20; //LeftMove

            } else if(TempXX >= -14){
                StartCoroutine("blinkright");
                yield return new WaitForSeconds(1);
                MoveMove = -20; //RightMove

            }




            float delay = 0.08f;
            float speed = 0.5f;
            yield return new WaitForSeconds(delay); //1



            // The target is recomputed from the current x at each step, so every step covers the
            // same share of a constant 20-unit gap. With the default 0.02 s fixed step, each step
            // shifts x by 0.2, about 3.2 units over all 16 steps.
            Vector3 NewPos      = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            // Each step moves only speed * Time.fixedDeltaTime of the gap, 1% at any frame rate;
            // FixedUpdate's x clamp also pulls the car back.
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos, speed * Time.fixedDeltaTime);
            // Writing transform.position moves the body directly instead of through velocity, so
            // these steps are not limited by the speed cap in FixedUpdate.
            yield return new WaitForSeconds(delay); //2
            Vector3 NewPos1     = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos1, speed * Time.fixedDeltaTime);
            yield return new WaitForSeconds(delay); //3
            Vector3 NewPos2     = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos2, speed * Time.fixedDeltaTime);
            yield return new WaitForSeconds(delay); //4
            Vector3 NewPos3     = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos3, speed * Time.fixedDeltaTime);
            yield return new WaitForSeconds(delay); //5
            Vector3 NewPos4     = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos4, speed * Time.fixedDeltaTime);
            yield return new WaitForSeconds(delay); //6
            Vector3 NewPos5     = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos5, speed * Time.fixedDeltaTime);
            yield return new WaitForSeconds(delay); //7
            Vector3 NewPos6     = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos6, speed * Time.fixedDeltaTime);
            yield return new WaitForSeconds(delay); //8
            Vector3 NewPos7     = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos7, speed * Time.fixedDeltaTime);
            yield return new WaitForSeconds(delay); //9
            Vector3 NewPos8     = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos8, speed * Time.fixedDeltaTime);
            yield return new WaitForSeconds(delay); //10
            Vector3 NewPos9     = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos9, speed * Time.fixedDeltaTime);
            yield return new WaitForSeconds(delay); //11
            Vector3 NewPos10    = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos10, speed * Time.fixedDeltaTime);
            yield return new WaitForSeconds(delay); //12
            Vector3 NewPos11    = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos11, speed * Time.fixedDeltaTime);
            yield return new WaitForSeconds(delay); //13
            Vector3 NewPos12    = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos12, speed * Time.fixedDeltaTime);
            yield return new WaitForSeconds(delay); //14
            Vector3 NewPos13    = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos13, speed * Time.fixedDeltaTime);
            yield return new WaitForSeconds(delay); //15
            Vector3 NewPos14    = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos14, speed * Time.fixedDeltaTime);
            yield return new WaitForSeconds(delay); //16
            Vector3 NewPos15    = new Vector3(rb.transform.position.x + MoveMove, rb.transform.position.y, rb.transform.position.z);
            // Last of the 16 steps; no wait follows, so the cleanup below runs in the same frame.
            rb.transform.position = Vector3.Lerp(rb.transform.position, NewPos15, speed * Time.fixedDeltaTime);



            //Anti Delay
            MoveMove = 0; //MoveMove초기화
            // No yield separates these lines from the StopCoroutine calls, so a blink coroutine
            // cannot turn a light back on before it is stopped.
            left.enabled = false;
            right.enabled = false;
            // Both names are stopped without checking which one was started in this cycle.
            StopCoroutine("blinkleft");
            StopCoroutine("blinkright");

        }
    }


    /// <summary>
    /// Runs every physics step. It boosts and caps the speed, pushes along -z, and keeps x inside
    /// the band. The sensor override comes last, so it wins over the CarSpeed cap.
    /// </summary>
    void FixedUpdate()
    {
        // Speed grows quickly: with CarSpeed 20, a speed of 10 becomes 15, then 22.5, which the
        // cap below cuts to 20. A body at rest gets nothing from this line.
        rb.velocity = rb.velocity * 1.5f;
        float speed = rb.velocity.magnitude;
        // The force is applied during the physics simulation that follows, so it is not part of
        // the speed measured just above.
        rb.AddForce(Vector3.back * 10);
        // speed was measured after the 1.5 boost, so this check sees the boosted value.
        if (speed > CarSpeed)
        {
            rb.velocity = rb.velocity.normalized * CarSpeed;
        }

        // curx starts as the current x and is clamped into -21 to -6.9; inside the band it equals
        // x, and the Lerp below changes nothing.
        float curx = transform.position.x;

        if (curx < -21)
        {
            curx = -21;
        }
        if (curx > -6.9)
        {
            curx = -6.9f;
        }

        Vector3 temp = rb.position;
        // Inside FixedUpdate, Time.deltaTime equals the fixed step, so t is 0.2 at 0.02 s. For
        // example, from x = -5 the target is -6.9 and x becomes -5.38, closing 20% of the
        // overshoot per step.
        temp.x = Mathf.Lerp(temp.x, curx, 10 * Time.deltaTime);
        rb.position = temp;

        // Must run before the flag check, so that flag reflects only this step's rays.
        SensorUse();
        if (flag == 1)
        {
            // Sets the speed to exactly 40 in the current direction; a zero velocity stays zero,
            // because its normalized value is zero.
            rb.velocity = rb.velocity.normalized * 40f;
        }
    }

    /// <summary>
    /// Casts three 15-unit rays and sets flag if any ray's first hit is tagged "Enemy". A nearer
    /// collider with another tag hides anything behind it, because Raycast reports only the closest
    /// hit.
    /// </summary>
    void SensorUse()
    {
        flag = 0;

        // 레이어판 
        Vector3 frayOrigin;
        // 레이거리 
        float frayLength = 15f;
        
        // 가운데 
        direction = transform.TransformDirection(Vector3.forward);
        // The centre ray turns with the car through TransformDirection. The side rays below use
        // world forward and a world x offset, so they do not turn with it.
        Debug.DrawRay(transform.position, direction * frayLength, Color.green);

        if (Physics.Raycast(transform.position, direction, out hit, frayLength))
        {
            if (hit.collider.gameObject.tag == "Enemy")
            {
                flag = 1;
            }
        }

        // 왼쪽 레이 
        frayOrigin = new Vector3(transform.position.x - 1.2f, transform.position.y, transform.position.z);
        // Starts 1.2 units toward -x from the centre; DrawRay only draws in the Scene view and
        // does not affect the cast.
        Debug.DrawRay(frayOrigin, Vector3.forward * frayLength, Color.green);

        if (Physics.Raycast(frayOrigin, Vector3.forward, out hit, frayLength))
        {
            if (hit.collider.gameObject.tag == "Enemy")
            {
                flag = 1;
            }
        }

        // 오른쪽 범퍼
        frayOrigin = new Vector3(transform.position.x + 1.2f, transform.position.y, transform.position.z);
        // Mirrors the left ray, offset 1.2 units toward +x.
        Debug.DrawRay(frayOrigin, Vector3.forward * frayLength, Color.green);

        if (Physics.Raycast(frayOrigin, Vector3.forward, out hit, frayLength))
        {
            if (hit.collider.gameObject.tag == "Enemy")
            {
                flag = 1;
            }
        }
    }
}

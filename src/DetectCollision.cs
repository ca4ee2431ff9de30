/*
 * Reacts to contacts between tool pieces and scene objects in several care minigames. It decides
 * which step happened from the other object's components or name and from this object's own name.
 * Depending on the step, it bumps counters on DrawingController, changes flags on MoveTool, or
 * starts animations and scaling on the hit object. Nail cuts come through OnCollisionEnter2D,
 * virus, lice, X-ray tool and surgery steps through OnTriggerEnter2D, and dirt removal through
 * OnTriggerStay2D on every physics step. Timed resets run as coroutines on this component, and
 * these stop if its GameObject is deactivated first.
 */
using UnityEngine;
using System.Collections;

public class DetectCollision : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {
    }

    /// <summary>
    /// The parent must carry both an AudioSource and an Animator.
    /// </summary>
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.GetComponent<NailFall>())
        {
            // The source is enabled only when sound is on, and the clip is started after, so
            // muting or unmuting takes effect on the same hit.
            if (UIController.instance.isSoundOn)
                transform.parent.GetComponent<AudioSource>().enabled = true;
            else
                transform.parent.GetComponent<AudioSource>().enabled = false;
            transform.parent.GetComponent<AudioSource>().Play();
            // The nail's NailFall is switched on and its collider off, so each nail can add to
            // counterForNailCut only once.
            other.gameObject.GetComponent<NailFall>().enabled = true;
            other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            DrawingController.instance.counterForNailCut++;
            transform.parent.GetComponent<Animator>().enabled = true;
            // Cut is cleared 0.13 s later by DisableNailCutterAnimation, so every hit replays the
            // cut.
            transform.parent.GetComponent<Animator>().SetBool("Cut", true);
            StartCoroutine(DisableNailCutterAnimation());

        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Viruses are killed only while MoveTool has a tool selected. Each kill adds 1 to
        // counterForVirus.
        if (MoveTool.instance.toolSelected)
        {
            if (other.gameObject.GetComponent<VirusMovement>())
            {
                other.gameObject.GetComponent<VirusMovement>().VirusDie();
                DrawingController.instance.counterForVirus++;
            }
        }
        if (MoveTool.instance.isCaptured)
        {
            if (other.gameObject.name == "forcep child")
            {
                DrawingController.instance.counterForLice++;
                // The new count picks which tray slot to show: the third louse makes the count 3
                // and activates child index 2 under tray child 1. The tray must therefore have at
                // least as many slots as lice caught.
                int count = DrawingController.instance.counterForLice;
                MoveTool.instance.tray.transform.GetChild(1).GetChild(count - 1).gameObject.SetActive(true);
                // The Lice component sits on the sibling at index 1 under the forcep child's
                // parent.
                other.transform.parent.GetChild(1).GetComponent<Lice>().DisableIt();
                MoveTool.instance.liceParticleEffect.gameObject.SetActive(true);
                MoveTool.instance.liceParticleEffect.GetComponent<Renderer>().sortingOrder = 10;
                MoveTool.instance.startLerp = true;
                // Clearing toolSelected and isCaptured means the next louse needs a fresh capture.
                // The string passed to Invoke must match the method name.
                MoveTool.instance.toolSelected = false;
                MoveTool.instance.tray.GetComponent<Animation>().Play("Hide Tray");
                MoveTool.instance.isCaptured = false;
                Invoke("DisableParticleEffect", 0.7f);
            }
        }

        // Only one of these name cases runs per contact. Each one clears selectedObject on the
        // other object's root XrayTool, and most disable the hit collider so that the step fires
        // once.
        if (other.gameObject.name == "cotton")
        {
            other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            // The cotton is sent between (2.8, 2.6) and a point 2 units higher, (2.8, 4.6).
            other.gameObject.GetComponent<Cotton>().startPos = new Vector3(2.8f, 2.6f, 0.0f);
            other.gameObject.GetComponent<Cotton>().nextPosition = other.gameObject.GetComponent<Cotton>().startPos + new Vector3(0f, 2f, 0f);
            StartCoroutine(other.gameObject.GetComponent<Cotton>().UpDown(new Vector3(2.8f, 2.6f, 0.0f), new Vector3(2.8f, 4.6f, 0.0f)));
            other.transform.root.GetComponent<XrayTool>().selectedObject = null;
        }
        else if (other.gameObject.name == "knife")
        {
            other.transform.root.GetComponent<XrayTool>().selectedObject = null;
            other.transform.localPosition = new Vector3(2.5f, 4.5f, 0.0f);
            other.gameObject.GetComponent<Knife>().startScale = true;
            other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            // The hand is placed to move from y 1.6 down to y -0.6 at x 2.
            UIController.instance.hand.GetComponent<LerpHand>().targetPosition = new Vector3(2f, -0.6f, 0f);
            UIController.instance.hand.GetComponent<LerpHand>().startPosition = new Vector3(2f, 1.6f, 0f);
            UIController.instance.hand.SetActive(true);
        }
        else if (other.gameObject.name == "forcep_1")
        {
            other.transform.root.GetComponent<XrayTool>().selectedObject = null;
            other.gameObject.GetComponent<Animation>().Play("Forcep 1");
            other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            // EnableForcep2 belongs to the other object's XrayTool but runs as a coroutine on this
            // component, so it is tied to this object's lifetime.
            StartCoroutine(other.transform.root.GetComponent<XrayTool>().EnableForcep2());
        }
        else if (other.gameObject.name == "forcep_2")
        {
            other.transform.root.GetComponent<XrayTool>().selectedObject = null;
            other.gameObject.GetComponent<Animation>().Play("Forcep 2");
            other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine(other.transform.root.GetComponent<XrayTool>().EnableForcep2());
        }
        else if (other.gameObject.name == "medicine holder")
        {
            other.transform.root.GetComponent<XrayTool>().selectedObject = null;
            other.transform.GetChild(0).gameObject.GetComponent<Animation>().Play("medicine");
            other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            // The holder is placed 1 unit left of and 1.5 units below the lotion mark. A mark at
            // (3, 2) puts it at (2, 0.5), and scaleLotion is set 1 s later.
            Vector3 pos = other.gameObject.GetComponent<Medicine>().lotionMark.transform.position;
            pos.x = pos.x - 1f;
            pos.y = pos.y - 1.5f;
            other.transform.position = pos;
            StartCoroutine(EnableBoolean(other.gameObject));
        }
        else if (other.gameObject.name == "metal plate")
        {
            other.transform.root.GetComponent<XrayTool>().selectedObject = null;
            other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            other.gameObject.GetComponent<Animation>().Play("Metal Plate");
            StartCoroutine(other.transform.root.GetComponent<XrayTool>().EnableForcep2());
        }
        else if (other.gameObject.name == "needle" && gameObject.name == "wound mark")
        {
            float val = gameObject.transform.localScale.y;
            val = val - 0.2f;
            gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x, val, 1f);
            other.transform.root.GetComponent<XrayTool>().selectedObject = null;
            StartCoroutine(other.gameObject.GetComponent<Stitch>().PlayAnimation());
        }
        else if (other.gameObject.name == "bandage")
        {
            // The first bandage keeps its collider, while "bandage 2" disables its own after being
            // raised by half of the Knife counter.
            other.transform.root.GetComponent<XrayTool>().selectedObject = null;
            other.transform.localPosition = new Vector3(3f, 5.5f, 0.0f);
            other.gameObject.GetComponent<Knife>().scaleY = true;
        }
        else if (other.gameObject.name == "bandage 2")
        {
            other.transform.root.GetComponent<XrayTool>().selectedObject = null;
            other.transform.localPosition = new Vector3(1.5f, 3.5f + other.gameObject.GetComponent<Knife>().counter / 2, 0.0f);
            other.gameObject.GetComponent<Knife>().scaleX = true;
            other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
        }

        // This chain is separate from the one above and is keyed on this object's name, so a ray,
        // ointment or dropper reacts only to its own target. The first two also hide the
        // SurgeryTool Arrow on this object's root.
        if (other.gameObject.name.Contains("tumar") && gameObject.name == "ray")
        {
            other.GetComponent<FadeOut>().fadeOut = true;
            other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            transform.root.GetComponent<SurgeryTool>().Arrow.gameObject.SetActive(false);
        }
        else if (other.gameObject.name.Contains("cut-mark") && gameObject.name == "ointment cream")
        {
            other.transform.GetChild(0).gameObject.SetActive(true);
            other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<FadeOut>().fadeOut = true;
            transform.root.GetComponent<SurgeryTool>().Arrow.gameObject.SetActive(false);
        }
        else if (other.gameObject.name.Contains("virus") && gameObject.name == "dropper-liquid")
        {
            other.GetComponent<SurgeryVirusMovement>().VirusDie();
        }
    }

    /// <summary>
    /// Runs on every physics step while the injection overlaps dirt. The dirt shrinks by 0.1 per
    /// step until its x scale is at or below 0.2, then snaps to zero: 0.35 becomes 0.25, then 0.15,
    /// then 0.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.name.Contains("dirt") && gameObject.name == "injection")
        {
            if (other.transform.localScale.x > 0.2f)
            {
                float val = other.transform.localScale.x;
                val = val - 0.1f;
                other.transform.localScale = new Vector3(val, val, 1f);
            }
            else
            {
                other.transform.localScale = new Vector3(0f, 0f, 1f);
            }

            transform.root.GetComponent<SurgeryTool>().Arrow.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Waits 1 s after the medicine animation starts before letting the lotion scale.
    /// </summary>
    IEnumerator EnableBoolean(GameObject obj)
    {
        yield return new WaitForSeconds(1f);
        obj.gameObject.GetComponent<Medicine>().scaleLotion = true;
    }

    IEnumerator DisableNailCutterAnimation()
    {
        yield return new WaitForSeconds(0.13f);
        transform.parent.GetComponent<Animator>().SetBool("Cut", false);
    }

    /// <summary>
    /// Called by Invoke 0.7 s after a louse is captured, to hide the shared particle effect.
    /// </summary>
    void DisableParticleEffect()
    {
        MoveTool.instance.liceParticleEffect.gameObject.SetActive(false);
    }


}

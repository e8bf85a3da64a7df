/*
 * A Switcher that stages the change into Eclipse. Begin strips the parallax components from the
 * background eclipse object and shrinks the new ninja. Update first holds everything still for
 * cameraZoomTime, then slides this object and the eclipse object onto ninjaToSpawn over
 * mergeObjectsTime, and then spawns the merge effect once and runs the base switching. Finish
 * restores the scale and camera flag and destroys the eclipse object.
 */
using UnityEngine;

public class EclipseSwitcher : Switcher
{
    public string eclipseObjectName = "EclipseBackground";
    public float cameraZoomTime = 1f;
    public float mergeObjectsTime = 2f;
    public GameObject mergeEffect;

    private float eclipseTimer;
    private GameObject eclipseObject;
    private bool mergeEffectSpawned;
    private Vector3 originalPos;
    private Vector3 originalEclipsePos;
    private Vector3 originalEclipseScale;

    internal override void Begin(Ninja originalNinja)
    {
        base.Begin(originalNinja, ninjaToSpawn.transform);
        eclipseTimer = cameraZoomTime;
        // An active object with this name must exist; otherwise Find returns null and the
        // component lookups below fail.
        eclipseObject = GameObject.Find(eclipseObjectName);
        GameControl.Instance.ct.eclipseCamera = true;
        originalPos = transform.position;
        //Destroy all parallax
        Destroy(eclipseObject.GetComponent<ConstantSize>());
        Destroy(eclipseObject.GetComponent<Parallax>());
        originalEclipsePos = eclipseObject.transform.position;
        originalEclipseScale = eclipseObject.transform.localScale;
        newNinja.transform.localScale = Vector3.one * 0.05f;
    }

    protected override void Update()
    {
        eclipseTimer -= Time.deltaTime;
        if (eclipseTimer >= 0f)
        {
            //Stop character moving
            return;
        }
        else if (eclipseTimer >= -mergeObjectsTime)
        {
            // progress runs from 0 to 1 across this phase: with mergeObjectsTime 2 and
            // eclipseTimer -0.5, it is 1 - 1.5 / 2 = 0.25.
            float progress = 1f - ((mergeObjectsTime + eclipseTimer) / mergeObjectsTime);
            transform.position = Vector3.Lerp(originalPos, ninjaToSpawn.transform.position, progress);
            eclipseObject.transform.position = Vector3.Lerp(originalEclipsePos, ninjaToSpawn.transform.position, progress);
            eclipseObject.transform.localScale = Vector3.Lerp(originalEclipseScale, ninjaToSpawn.transform.localScale * 0.375f, progress);
        }
        else
        {
            if (!mergeEffectSpawned)
            {
                Instantiate(mergeEffect, transform);
                mergeEffectSpawned = true;
            }
            base.Update();
        }
    }

    protected override void Finish()
    {
        base.Finish();
        GameControl.Instance.ct.eclipseCamera = false;
        newNinja.transform.localScale = Vector3.one;
        Destroy(eclipseObject);
    }
}

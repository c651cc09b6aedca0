/*
 * Runs a looping how-to-play animation for picking up and delivering a trailer. PlayTutorial
 * tweens the truck to trailerPickPoint over 4 seconds while the UI hints pulse, then schedules
 * RunSecondPart. RunSecondPart switches the markers and text, attaches the trailer to the truck
 * and tweens both to trailerDropPoint. Update spins the tyres according to the two phase flags.
 * Reset cancels all tweens and the pending call, restores the starting state and replays the
 * tutorial.
 */
using UnityEngine;
using UnityEngine.UI;

public class HowToPlay : MonoBehaviour
{

    public Transform[] tyres;

    public RectTransform trailer, truck, pickPoint, dropPoint, info, race, brake, steering, howToPlay, cameraObj, detachObj;

    public Vector3 trailerPickPoint, trailerDropPoint;

    public Text infoText;

    /// <summary>
    /// These two flags select which tyres Update spins and in which direction; RunSecondPart and
    /// Reset always set them as a pair.
    /// </summary>
    bool isFirstPart = true;
    bool isSecondPart = false;

    Vector3 defaultTruckPosition, defaultTrailerPosition;


    void PlayTutorial()
    {

        // These are captured on every run, but Reset restores them before replaying, so they
        // always hold the original start positions.
        defaultTruckPosition = truck.localPosition;
        defaultTrailerPosition = trailer.localPosition;

        LeanTween.move(truck, trailerPickPoint, 4f);
        LeanTween.scale(pickPoint, new Vector3(1.3f, 1.3f, 1.3f), 0.3f).setLoopPingPong();
        LeanTween.scale(info, new Vector3(1.3f, 1.3f, 1.3f), 0.5f).setLoopPingPong();
        LeanTween.scale(race, new Vector3(1.1f, 1.1f, 1.1f), 0.7f).setLoopPingPong();
        LeanTween.scale(brake, new Vector3(1.1f, 1.1f, 1.1f), 0.85f).setLoopPingPong();
        LeanTween.rotateZ(steering.gameObject, 75f, 1f).setLoopPingPong();

        // The 4.1 second delay is just longer than the 4 second truck move, so the second part
        // starts once the truck has reached the pick point.
        Invoke("RunSecondPart", 4.1f);

    }


    void Start()
    {
        PlayTutorial();
    }


    void Update()
    {

        if (isFirstPart)
        {
            // During the first part only tyres 0 and 1 turn, at 90 degrees per second about their
            // own centres.
            tyres[0].transform.RotateAround(tyres[0].position, Vector3.forward, 90f * Time.deltaTime);
            tyres[1].transform.RotateAround(tyres[1].position, Vector3.forward, 90f * Time.deltaTime);
        }
        else if (isSecondPart)
        {
            tyres[0].transform.RotateAround(tyres[0].position, Vector3.back, 90f * Time.deltaTime);
            tyres[1].transform.RotateAround(tyres[1].position, Vector3.back, 90f * Time.deltaTime);
            tyres[2].transform.RotateAround(tyres[2].position, Vector3.back, 90f * Time.deltaTime);
            tyres[3].transform.RotateAround(tyres[3].position, Vector3.back, 90f * Time.deltaTime);
        }

    }


    void RunSecondPart()
    {

        pickPoint.gameObject.SetActive(false);
        dropPoint.gameObject.SetActive(true);

        infoText.color = Color.green;
        infoText.text = "Drop it at Green Point";

        isFirstPart = false;
        isSecondPart = true;

        LeanTween.move(truck, trailerDropPoint, 6f);
        LeanTween.scale(dropPoint, new Vector3(1.3f, 1.3f, 1.3f), 0.3f).setLoopPingPong();

        // Parenting the trailer makes it follow the truck's tween, since only the truck is moved.
        trailer.transform.SetParent(truck.transform);

    }

    void SetScale()
    {

        // Cancelled ping-pong tweens leave these objects mid-pulse, for example at 1.15, so their
        // scale is set back to exactly 1.
        pickPoint.localScale = Vector3.one;
        dropPoint.localScale = Vector3.one;
        info.localScale = Vector3.one;
        race.localScale = Vector3.one;
        brake.localScale = Vector3.one;

    }

    public void Reset()
    {

        // cancelAll stops every LeanTween tween, including the looping scale and steering
        // rotations started in PlayTutorial.
        LeanTween.cancelAll();
        CancelInvoke("RunSecondPart");

        SetScale();

        // The trailer is detached before its localPosition is restored, so the saved value applies
        // relative to this object again and not to the truck.
        trailer.transform.SetParent(gameObject.transform);

        truck.localPosition = defaultTruckPosition;
        trailer.localPosition = defaultTrailerPosition;

        pickPoint.gameObject.SetActive(true);
        dropPoint.gameObject.SetActive(false);

        infoText.color = Color.red;
        infoText.text = "Pick the trailer from Red Point";

        isFirstPart = true;
        isSecondPart = false;
        PlayTutorial();


    }

    public void GotIt()
    {
        gameObject.SetActive(false);
    }

}

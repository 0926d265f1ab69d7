/*
 * Handles a trigger volume that reacts when vehicles or prisoners enter it, picking a response by
 * the configured exit type. Responses include raising the static OnGameOver event, driving the
 * parent car or helicopter, and playing a tutorial ending. Start caches the tutorial manager,
 * every MoveCar and the tagged main and HUD cameras, which OnTriggerEnter and the coroutines read
 * later. For a boss in the tutorial car exit, ForceZoom narrows the camera on it,
 * lvlCompleteAfterDelay shows completion after 4 seconds, and delayLevelEnd hides the boss and
 * drives the car off after 8.
 */
using UnityEngine;
using System.Collections;

public class ExitBehavior : MonoBehaviour
{
    /// <summary>
    /// Selects which branch of OnTriggerEnter runs; each value matches at most one branch across
    /// its two if chains.
    /// </summary>
    public enum ExitType
    {
        Disable,
        CarExit,
        HeliExit,
        TriggerVehicals,
        TutorialExit,
        SuicideBomberExit,
        TutorialCarExit,
        None,
    };
    public GameObject Explosion;
    public GameObject Heli_Cam;
    public AnimateTweenUsingPositionArray Glasses;
    public AnimateTweenUsingPositionArray thugLifeText;
    public AnimateTweenUsingPositionArray cigar;
    public ExitType _ExitType = ExitType.Disable;
    private Sniper3DGameplayTutorialManager tutorial;
    private MoveCar[] carScripts;
    private GameObject mainCam,HUDCam, ObjectToDisable, enemy;
    //events.
    public static event System.Action OnGameOver = () => { };
    /// <summary>
    /// Multiplies the FOV lerp rate in ForceZoom; nothing in this class changes it from 1.
    /// </summary>
    private float SloMoScale=1;

    void OnEnable()
    {
    }

    /// <summary>
    /// Invoked by name 5 seconds after a HeliExit so Heli_Cam stops following the helicopter as it
    /// flies back.
    /// </summary>
    void DetachCamera()
    {
        Heli_Cam.transform.parent = null;
    }
    void OnDisable()
    {

    }
    void Start()
    {
        tutorial = FindObjectOfType<Sniper3DGameplayTutorialManager>();
        // A snapshot taken at Start, so cars created later are not in it.
        carScripts = FindObjectsOfType<MoveCar>();
        mainCam = GameObject.FindGameObjectWithTag("MainCamera");
        HUDCam = GameObject.FindGameObjectWithTag("Hud");
    }
    void Update()
    {

    }
    /// <summary>
    /// The 8-second wait outlasts the 4-second lvlCompleteAfterDelay, so completion shows before
    /// the boss is hidden and the parent car moves.
    /// </summary>
    IEnumerator delayLevelEnd()
    {
        yield return new WaitForSeconds(8f);
        ObjectToDisable.gameObject.SetActive(false);
        transform.parent.GetComponent<MoveCar>().moveCar();
    }
    void OnTriggerEnter(Collider other)
    {

        // This branch matches vehicles only. Execution then continues to the prisoner check below.
        if (other.GetComponent<EnemyScript>() && other.GetComponent<EnemyScript>().isVehical)
        {
            // For a vehicle, every cached car's NavMeshAgent is switched off so the cars stop
            // before game over is raised.
            if (_ExitType == ExitType.Disable)
            {
                foreach (MoveCar item in carScripts)
                {
                    if (item.gameObject.GetComponent<NavMeshAgent>())
                    {
                        item.gameObject.GetComponent<NavMeshAgent>().enabled = false;
                    }
                }
                OnGameOver();
            }
        }
        // Anything without PrisonerBehaviour stops here, so a vehicle that is not a prisoner gets
        // only the handling above.
        if (!other.GetComponent<PrisonerBehaviour>())
            return;

        if (_ExitType == ExitType.Disable)
        {
            other.gameObject.SetActive(false);
            OnGameOver();
        }
        else if (_ExitType == ExitType.HeliExit)
        {
            other.gameObject.SetActive(false);
            transform.parent.GetComponent<HeliMovement>().HeliFlyBack();
            GameObject.FindGameObjectWithTag("MainCamera").SetActive(false);
            Heli_Cam.SetActive(true);
            OnGameOver();
            Invoke("DetachCamera", 5);
        }
        else if (_ExitType == ExitType.TutorialCarExit && other.GetComponent<PrisonerBehaviour>().IsBoss)
        {
            ObjectToDisable = other.gameObject;
            enemy = other.gameObject;
            mainCam.GetComponent<MouseLook>().enabled = false;
            HUDCam.GetComponent<HudScript>().hudItems.SetActive(false);
            HUDCam.GetComponent<HudScript>().gameItems.SetActive(false);
            tutorial.SlowMotion.gameObject.SetActive(false);
            tutorial.Elimination.gameObject.SetActive(false);
            tutorial.Elimination.gameObject.SetActive(false);
            tutorial.DisableAll();
            // A child AudioSource, when present, replaces the second background track.
            AudioSource source = GetComponentInChildren<AudioSource>();
            if (source)
            {
                SoundManager.GetInstance().StopSound(SoundManager.Sound.BG_MUSIC2);
                source.Play();
            }
            StartCoroutine("ForceZoom");
            StartCoroutine("delayLevelEnd");
            Invoke("lvlCompleteAfterDelay", 4);
        }

        // CarExit, TriggerVehicals and SuicideBomberExit ignore non-boss prisoners; the first two
        // need MoveCar on the parent.
        if (_ExitType == ExitType.CarExit)
        {
            if (other.GetComponent<PrisonerBehaviour>().IsBoss)
            {
                other.gameObject.SetActive(false);
                transform.parent.GetComponent<MoveCar>().moveCar();
                OnGameOver();
            }
        }
        else if (_ExitType == ExitType.None)
        {
            // Ends the game for any prisoner without deactivating it.
            OnGameOver();
        }
        else if (_ExitType == ExitType.TriggerVehicals)
        {
            if (other.GetComponent<PrisonerBehaviour>().IsBoss)
            {
                other.gameObject.SetActive(false);
                transform.parent.GetComponent<MoveCar>().moveCar();
                // Starts every cached car as well; no game over is raised on this path.
                foreach (MoveCar item in carScripts)
                {
                    item.moveCar();
                }
            }
        }
        else if (_ExitType == ExitType.TutorialExit)
        {
            // Applies to any prisoner, not only the boss.
            other.gameObject.SetActive(false);
            tutorial.SlowMotion.gameObject.SetActive(false);
            tutorial.Elimination.gameObject.SetActive(false);
            tutorial.EnemyEscaped.gameObject.SetActive(true);
            tutorial.DisableAll();
            Invoke("lvlCompleteAfterDelay", 4);
            transform.parent.GetComponent<HeliMovement>().HeliFlyBack();
        }
        else if (_ExitType == ExitType.SuicideBomberExit)
        {
            if (other.GetComponent<PrisonerBehaviour>().IsBoss)
            {
                // The trigger's own collider is switched off half a second after the explosion.
                Invoke("doneColllision", 0.5f);
                Instantiate(Explosion, new Vector3(other.transform.position.x, other.transform.position.y + 0.5f, other.transform.position.z), Quaternion.identity);
                other.GetComponent<EnemyScript>().setDamage(100.0f, gameObject.transform.position);
                OnGameOver();
            }
        }
    }
    /// <summary>
    /// The zoom loop ends once FOV reaches 2 or the enemy is deactivated by delayLevelEnd; the
    /// overlays appear the first frame FOV drops below 5.
    /// </summary>
    IEnumerator ForceZoom() {
        float startingFOV = mainCam.GetComponent<Camera>().fieldOfView;
        MouseLook ml = mainCam.GetComponent<MouseLook>();
        ml.LookAtEnemy(enemy);
        while (mainCam.GetComponent<Camera>().fieldOfView > 2 && enemy.activeInHierarchy) {
            if (mainCam.GetComponent<Camera>().fieldOfView < 5 && !Glasses.gameObject.activeInHierarchy) {
                Glasses.gameObject.SetActive(true);
                Glasses.MoveToPostion(0,false,1);
                cigar.gameObject.SetActive(true);
                cigar.MoveToPostion(0, false, 1);
                thugLifeText.gameObject.SetActive(true);
                LeanTween.scale(thugLifeText.gameObject, new Vector3(0.002f,0.002f,0.002f),2);
            }

            // Eases toward 1 at rate deltaTime*2; at 60 fps the rate is about 0.033, so FOV 60
            // becomes about 58.05.
            mainCam.GetComponent<Camera>().fieldOfView = Mathf.Lerp(mainCam.GetComponent<Camera>().fieldOfView, 1, Time.deltaTime * SloMoScale * 2);
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(4);
        while (mainCam.GetComponent<Camera>().fieldOfView < startingFOV) {
            // Aiming at startingFOV + 1 lets the lerp pass startingFOV and end the loop instead of
            // only approaching it.
            mainCam.GetComponent<Camera>().fieldOfView = Mathf.Lerp(mainCam.GetComponent<Camera>().fieldOfView, startingFOV + 1, Time.deltaTime * SloMoScale * 2);
            yield return new WaitForEndOfFrame();
        }


    }
    void doneColllision()
    {
        gameObject.GetComponent<Collider>().enabled = false;
    }
    /// <summary>
    /// Runs 4 seconds after a TutorialExit or boss TutorialCarExit, hiding the escaped message
    /// before the HUD shows completion.
    /// </summary>
    void lvlCompleteAfterDelay()
    {
        tutorial.EnemyEscaped.gameObject.SetActive(false);
        FindObjectOfType<HudScript>().lvlComplete();
    }
}

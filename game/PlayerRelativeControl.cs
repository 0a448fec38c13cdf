/*
 * Drives a CharacterController player's animation, sound and timer state; the class has no
 * per-frame movement code of its own. Start resets the static flags and countdown, moves the
 * player to an object named PlayerSpawn, and puts the rider's and horse's clips on fixed animation
 * layers. The Run, walk and Diagonal methods cross-fade clips on the object named ArcherPlayer and
 * on the horse. FireButton's static weapon flags pick the clip, and a guard skips the change while
 * a shot, death or mounted-shot clip is playing. OnGUI steers the horse's turn clip by the sign of
 * camRotation.x and formats myTimer into text.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class PlayerRelativeControl : MonoBehaviour {
    public Transform cameraPivot;
    public float forwardSpeed = 1;
    public float backwardSpeed = 1;
    public float sidestepSpeed = 1;
    public float jumpSpeed = 8;
    public float inAirMultiplier = 0.25f;
    private Vector3 cameraVelocity;
    private Vector3 velocity;
    public Vector2 rotationSpeed = new Vector2(50, 25);
    public AnimationClip reverseShootAnim;
    public AnimationClip runPlayerWithoutWeaponForwAnim;
    public AnimationClip runPlayerWithSwordForwAnim;
    public AnimationClip runPlayerWithBowForwAnim;
    public AnimationClip runPlayerWithoutWeaponBackAnim;
    public AnimationClip runPlayerWithSwordBackAnim;
    public AnimationClip runPlayerWithBowBackAnim;
    public AnimationClip attackPlayerWithoutWeaponAnim1;
    public AnimationClip attackPlayerWithoutWeaponAnim2;
    public AnimationClip attackPlayerWithSwordAnim1;
    public AnimationClip attackPlayerWithSwordAnim2;
    public AnimationClip attackPlayerWithBowAnim;
    public AnimationClip runPlayerWithoutWeaponRightAnim;
    public AnimationClip runPlayerWithSwordRightAnim;
    public AnimationClip runPlayerWithBowRightAnim;
    public AnimationClip runPlayerWithoutWeaponLeftAnim;
    public AnimationClip runPlayerWithSwordLeftAnim;
    public AnimationClip runPlayerWithBowLeftAnim;
    public AnimationClip idlePlayerWithoutWeaponAnim;
    public AnimationClip idlePlayerWithSwordAnim;
    public AnimationClip idlePlayerWithBowAnim;
    public AnimationClip jumpPlayerWithoutWeaponAnim;
    public AnimationClip playerwalkAnim;
    public AnimationClip HorseGetOnAnim;
    public AnimationClip HorseGetOffAnim;
    public AnimationClip HorseIdleAnim;
    public AnimationClip HorseRunAnim;
    public AnimationClip HorseJumpAnim;
    public AnimationClip HorseLeftTurnAnim;
    public AnimationClip HorseRightTurnAnim;
    public AnimationClip HorseAttackWithBowAnim;
    public AnimationClip horsewalkAnim;
    public AnimationClip Horsetwolegjump;
    public AnimationClip PlayerGetOnAnim;
    public AnimationClip PlayerGetOffAnim;
    public AnimationClip PlayerIdleAnim;
    public AnimationClip PlayerRunAnim;
    public AnimationClip PlayerRunSwordAnim;
    public AnimationClip PlayerRunBowAnim;
    public AnimationClip PlayerJumpAnim;
    public AnimationClip PlayerLeftTurnAnim;
    public AnimationClip PlayerRightTurnAnim;
    public AnimationClip PlayerAttackWithBowAnim;
    public AnimationClip playertwoleghorseAnim;
    public AnimationClip runPlayerBackAnim;
    public AnimationClip runPlayerForwAnim;
    public AnimationClip runPlayerAimForwAnim;
    public AnimationClip runPlayerAimBackAnim;
    public AnimationClip runPlayerAimRightAnim;
    public AnimationClip runPlayerAimLeftAnim;
    public AnimationClip idlePlayerAnim;
    public AnimationClip shootFrontPlayerAnim;
    public AnimationClip deathAnim;
    public AudioClip FireSound;
    public bool startFireSound = true;
    public AudioClip walksoundclip;
    public AudioClip Horsewalksoundclip;
    private Vector3 cameraHorsePosition;
    private Quaternion cameraHorseRotation;
    private Vector3 cameraArcherPosition;
    private Quaternion cameraArcherRotation;
    private Vector3 zoomedArcherPosition;
    private Quaternion zoomedArcherRotation;
    public GameObject sword;
    public GameObject bow;
    public GameObject quiver;
    public GameObject arrow1;
    public GameObject horse;
    public Transform cameraPivotParent;
    public Transform archer;
    public GameObject mainCamera;
    public Vector2 camRotation;
    private bool isEnabled;
    public bool moving = false;
    public Vector3 acceleration = Vector3.zero;
    private Transform thisTransform;
    private CharacterController character;
    public Joystick moveJoystick;
    public Joystick rotateJoystick;
    public int countPos = 0;
    public GameController gameController;
    public Store store;
    public bool isStop = false;
    public Vector3 tempVector;
    public Vector2 absJoyPos;
    /// <summary>
    /// These statics are shared by every instance and outlive a scene load in Unity, so Start and
    /// resettimer put them back to their starting values each time the component starts.
    /// </summary>
    public static bool idleset = true;
    public static bool controller1 = false;
    public static bool camAdjust = false;
    /// <summary>
    /// Countdown in seconds, split by OnGUI into minutes, seconds and hundredths; the starting 3
    /// formats as "00:03:00".
    /// </summary>
    public static float myTimer = 3;
    private string textTime;
    private int minutes = 0;
    private int seconds = 0;
    private int fraction = 0;
    public static bool check = false;
    public bool allowWalkSound = true;
    /// <summary>
    /// Plays the walk clip at half volume only when PlayerPrefs "MusicOn" holds exactly "True". The
    /// flag is cleared even when music is off and is set again 0.5 s later by the Invoke, so
    /// repeated calls play at most one step sound per half second.
    /// </summary>
    public virtual void walksound() {
        if (allowWalkSound) {
            if (PlayerPrefs.GetString("MusicOn") == "True") audio.PlayOneShot(walksoundclip, 0.5f);
            allowWalkSound = false;
            Invoke("allowWalkSoundTrue", 0.5f);
        }
    }
    public virtual void allowWalkSoundTrue() => allowWalkSound = true;
    /// <summary>
    /// Sets Store.weaponCount to one below Store.x before calling weaponChange, so weaponChange
    /// reads that lowered value; for example, Store.x of 2 leaves weaponCount at 1. It also clears
    /// FireButton.playIdleNow.
    /// </summary>
    public virtual void cass() {
        Store.weaponCount = Store.x;
        Store.weaponCount--;
        gameController.weaponChange();
        FireButton.playIdleNow = false;
    }
    public virtual void Start() {
        // Outside build index 4, cass runs after a 0.5 s delay. In level 4 it is not scheduled and
        // weaponCount is simply zeroed, matching OnEnable, which also skips the weapon button
        // there.
        if (Application.loadedLevel != 4) Invoke("cass", 0.5f); else Store.weaponCount = 0;
        isStop = false;
        countPos = 0;
        check = false;
        idleset = true;
        minutes = 0;
        seconds = 0;
        fraction = 0;
        myTimer = 3;
        controller1 = false;
        camAdjust = false;
        startFireSound = true;
        // ClampForever holds the last frame once the death clip ends instead of looping or
        // resetting the pose.
        deathAnim.wrapMode = WrapMode.ClampForever;
        thisTransform = GetComponent<Transform>();
        character = GetComponent<CharacterController>();
        // If no object is named PlayerSpawn, the player keeps its placed position.
        GameObject obj = GameObject.Find("PlayerSpawn");
        if (obj) thisTransform.position = obj.transform.position;
        // In the legacy Animation component, higher layers take blend weight first, and
        // StopSameLayer stops only clips on the same layer. Giving each clip its own layer
        // therefore lets a run cross-fade leave the others alone, and reverseShoot at 201
        // overrides all of them while it plays.
        GameObject.Find("ArcherPlayer").animation[reverseShootAnim.name].layer = 201;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithoutWeaponForwAnim.name].layer = 21;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithBowForwAnim.name].layer = 23;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithoutWeaponBackAnim.name].layer = 24;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithBowBackAnim.name].layer = 26;
        // The horse has its own Animation component, so its layer numbers are independent of the
        // rider's, even where the values look close.
        horse.animation[HorseGetOnAnim.name].layer = 42;
        horse.animation[HorseGetOffAnim.name].layer = 43;
        horse.animation[HorseIdleAnim.name].layer = 44;
        horse.animation[HorseRunAnim.name].layer = 45;
        horse.animation[HorseLeftTurnAnim.name].layer = 46;
        horse.animation[HorseRightTurnAnim.name].layer = 47;
        horse.animation[HorseJumpAnim.name].layer = 48;
        horse.animation[HorseAttackWithBowAnim.name].layer = 49;
        horse.animation[Horsetwolegjump.name].layer = 60;
        GameObject.Find("ArcherPlayer").animation[PlayerGetOnAnim.name].layer = 50;
        GameObject.Find("ArcherPlayer").animation[PlayerRunAnim.name].layer = 53;
        GameObject.Find("ArcherPlayer").animation[PlayerRunBowAnim.name].layer = 55;
        // The mounted bow run plays at half speed, stretching the clip to twice its length.
        GameObject.Find("ArcherPlayer").animation[PlayerRunBowAnim.name].speed = .5f;
        GameObject.Find("ArcherPlayer").animation[PlayerAttackWithBowAnim.name].layer = 59;
    }
    /// <summary>
    /// Hides the arrow and clears the global GUI flag; OnEnable sets the flag back, so toggling
    /// this component toggles the flag.
    /// </summary>
    public virtual void OnDisable() {
        arrow1.SetActive(false);
        GameController.isGUI = false;
    }
    /// <summary>
    /// Assumes gameController is assigned. The top bar is shown on every enable, but the weapon
    /// button is shown only outside level 4.
    /// </summary>
    public virtual void OnEnable() {
        gameController.TopBar.SetActive(true);
        if (Application.loadedLevel != 4) gameController.weaponbtn.SetActive(true);
        GameController.isGUI = true;
    }
    /// <summary>
    /// Turns off both joysticks and then this component. Disabling the component runs OnDisable,
    /// which hides the arrow and clears isGUI.
    /// </summary>
    public virtual void OnEndGame() {
        moveJoystick.Disable();
        rotateJoystick.Disable();
        enabled = false;
    }
    public virtual void isStopFunc() => isStop = false;
    /// <summary>
    /// Needs a child named horseSaddl that has a renderer; Transform.Find returns null when no such
    /// child exists.
    /// </summary>
    public virtual void HorseDelayDisappear() => horse.transform.Find("horseSaddl").renderer.enabled = false;
    public virtual void idlesetfunc() {
        idleset = false;
        FireButton.ShootAnim = true;
    }
    /// <summary>
    /// Does nothing while the sword is selected. With the bow, the run clip waits until "shoot" and
    /// "die1" are no longer playing, so a shot or death is not cut off. With no weapon, the
    /// cross-fade runs unguarded. The 0.5 s fade smooths the switch from the previous clip on that
    /// layer.
    /// </summary>
    public virtual void RunForward() {
        if (FireButton.swordSelected) return;
        if (FireButton.bowSelected) {
            if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1")) GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowForwAnim.name, 0.5f, PlayMode.StopSameLayer);
        } else if (FireButton.noWeaponSelected) GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithoutWeaponForwAnim.name, 0.5f, PlayMode.StopSameLayer);
    }
    /// <summary>
    /// The horse and rider start their run clips together so their strides stay matched. While the
    /// rider's "IdleHorseBowShoot" clip plays, neither changes, so the mounted shot finishes first.
    /// </summary>
    public virtual void RunForwardWithHorse() {
        if (FireButton.swordSelected) return;
        if (FireButton.bowSelected) {
            if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot")) {
                horse.animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopSameLayer);
                GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunBowAnim.name, 0.5f, PlayMode.StopSameLayer);
            }
        } else if (FireButton.noWeaponSelected) {
            horse.animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopSameLayer);
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunAnim.name, 0.5f, PlayMode.StopSameLayer);
        }
    }
    public virtual void RunBackward() {
        if (FireButton.swordSelected) return;
        if (FireButton.bowSelected) {
            if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1")) GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowBackAnim.name, 0.5f, PlayMode.StopSameLayer);
        } else if (FireButton.noWeaponSelected) GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithoutWeaponBackAnim.name, 0.5f, PlayMode.StopSameLayer);
    }
    /// <summary>
    /// Backward motion on horseback reuses the forward run clips of horse and rider; only the
    /// player-side methods have separate back clips.
    /// </summary>
    public virtual void RunBackwardWithHorse() {
        if (FireButton.swordSelected) return;
        if (FireButton.bowSelected) {
            if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot")) {
                horse.animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopSameLayer);
                GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunBowAnim.name, 0.5f, PlayMode.StopSameLayer);
            }
        } else if (FireButton.noWeaponSelected) {
            horse.animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopSameLayer);
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunAnim.name, 0.5f, PlayMode.StopSameLayer);
        }
    }
    /// <summary>
    /// With the bow selected, plays the bow left clip under the same shoot and death guard as
    /// RunForward.
    /// </summary>
    public virtual void RunLeft() {
        if (FireButton.swordSelected) return;
        if (FireButton.bowSelected) {
            if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1")) GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowLeftAnim.name, 0.5f, PlayMode.StopSameLayer);
        } else if (FireButton.noWeaponSelected) {
        }
    }
    /// <summary>
    /// Unlike the on-foot methods, this one ignores the weapon flags; the only check is the
    /// mounted-shot guard.
    /// </summary>
    public virtual void RunLeftWithHorse() {
        if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot")) {
            horse.animation.CrossFade(HorseRightTurnAnim.name, 0.5f, PlayMode.StopSameLayer);
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRightTurnAnim.name, 0.5f, PlayMode.StopSameLayer);
        }
    }
    /// <summary>
    /// The no-weapon clip starts with Play rather than CrossFade, so it switches at once without
    /// blending.
    /// </summary>
    public virtual void RunRight() {
        if (FireButton.swordSelected) return;
        if (FireButton.bowSelected) {
            if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1")) {
            }
        } else if (FireButton.noWeaponSelected) GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponRightAnim.name, PlayMode.StopSameLayer);
    }
    public virtual void RunRightWithHorse() {
        if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot")) {
            horse.animation.CrossFade(HorseLeftTurnAnim.name, 0.5f, PlayMode.StopSameLayer);
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerLeftTurnAnim.name, 0.5f, PlayMode.StopSameLayer);
        }
    }
    /// <summary>
    /// The guard checks only "shoot", so this walk clip can still replace the "die1" clip.
    /// </summary>
    public virtual void playerwalkforward() {
        if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot")) GameObject.Find("ArcherPlayer").animation.CrossFade(playerwalkAnim.name, 0.5f, PlayMode.StopSameLayer);
    }
    /// <summary>
    /// The horse walks while the rider plays the mounted idle clip.
    /// </summary>
    public virtual void horsewalkforward() {
        if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot")) {
            horse.animation.CrossFade(horsewalkAnim.name, 0.5f, PlayMode.StopSameLayer);
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerIdleAnim.name, 0.5f, PlayMode.StopSameLayer);
        }
    }
    public virtual void playerwalkbackward() {
        if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1")) GameObject.Find("ArcherPlayer").animation.CrossFade(playerwalkAnim.name, 0.5f, PlayMode.StopSameLayer);
    }
    public virtual void horsewalkbackward() {
        if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot")) {
            horse.animation.CrossFade(horsewalkAnim.name, 0.5f, PlayMode.StopSameLayer);
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerIdleAnim.name, 0.5f, PlayMode.StopSameLayer);
        }
    }
    /// <summary>
    /// Uses the no-weapon forward clip whatever weapon is selected, and switches with Play, with no
    /// fade.
    /// </summary>
    public virtual void PlayerRunDiagonal() {
        if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1")) GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponForwAnim.name, PlayMode.StopSameLayer);
    }
    public virtual void HorseRunDiagonal() {
        if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot")) {
            horse.animation.Play(HorseRunAnim.name, PlayMode.StopSameLayer);
            GameObject.Find("ArcherPlayer").animation.Play(PlayerRunAnim.name, PlayMode.StopSameLayer);
        }
    }
    public virtual void PlayerwalkDiagonal() {
        if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1")) GameObject.Find("ArcherPlayer").animation.Play(playerwalkAnim.name, PlayMode.StopSameLayer);
    }
    public virtual void HorsewalkDiagonal() {
        if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot")) {
            horse.animation.Play(horsewalkAnim.name, PlayMode.StopSameLayer);
            GameObject.Find("ArcherPlayer").animation.Play(PlayerRunAnim.name, PlayMode.StopSameLayer);
        }
    }
    /// <summary>
    /// Runs once or more per frame. With the horse enabled, a positive camRotation.x plays the
    /// right turn, a negative one the left turn, and zero changes nothing. Once myTimer reaches
    /// zero, the last split values stay in place, so the text freezes rather than counting below
    /// zero.
    /// </summary>
    public virtual void OnGUI() {
        if (FireButton.enableHorse) if (!(camRotation.x <= 0)) horse.animation.CrossFade(HorseRightTurnAnim.name, 0.5f, PlayMode.StopSameLayer); else if (!(camRotation.x >= 0)) horse.animation.CrossFade(HorseLeftTurnAnim.name, 0.5f, PlayMode.StopSameLayer);
        if (!(myTimer <= 0)) {
            // For example, myTimer 75.25 gives minutes 1, seconds 15 and fraction 7525 % 100 = 25,
            // formatted as "01:15:25".
            minutes = (int)(myTimer / 60);
            seconds = (int)(myTimer % 60);
            fraction = (int)(myTimer * 100 % 100);
        }
        textTime = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
    }
    /// <summary>
    /// Restores the same countdown starting state that Start sets.
    /// </summary>
    public virtual void resettimer() {
        minutes = 0;
        seconds = 0;
        fraction = 0;
        myTimer = 3;
    }
    /// <summary>
    /// Hides the horseSaddl renderer as HorseDelayDisappear does and blends the rider to idle over
    /// 0.2 s, faster than the 0.5 s run fades.
    /// </summary>
    public virtual void PlayIdleAndHideHorse() {
        horse.transform.Find("horseSaddl").renderer.enabled = false;
        GameObject.Find("ArcherPlayer").animation.CrossFade(idlePlayerAnim.name, 0.2f, PlayMode.StopSameLayer);
    }
    public virtual void timeScale0() => GameController.onDeath = true;
}

/// <summary>
/// Drives the archer and horse animation sets by selected weapon, plays throttled footsteps and
/// formats the countdown in myTimer. Requires a CharacterController on the same object.
/// </summary>
[System.Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.CharacterController))]
public class PlayerRelativeControl : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform cameraPivot;
    public float forwardSpeed = 1;
    public float backwardSpeed = 1;
    public float sidestepSpeed = 1;
    public float jumpSpeed = 8;
    public float inAirMultiplier = 0.25f;
    private UnityEngine.Vector3 cameraVelocity;
    private UnityEngine.Vector3 velocity;
    public UnityEngine.Vector2 rotationSpeed = new UnityEngine.Vector2(50, 25);
    public UnityEngine.AnimationClip reverseShootAnim;
    public UnityEngine.AnimationClip runPlayerWithoutWeaponForwAnim;
    public UnityEngine.AnimationClip runPlayerWithSwordForwAnim;
    public UnityEngine.AnimationClip runPlayerWithBowForwAnim;
    public UnityEngine.AnimationClip runPlayerWithoutWeaponBackAnim;
    public UnityEngine.AnimationClip runPlayerWithSwordBackAnim;
    public UnityEngine.AnimationClip runPlayerWithBowBackAnim;
    public UnityEngine.AnimationClip attackPlayerWithoutWeaponAnim1;
    public UnityEngine.AnimationClip attackPlayerWithoutWeaponAnim2;
    public UnityEngine.AnimationClip attackPlayerWithSwordAnim1;
    public UnityEngine.AnimationClip attackPlayerWithSwordAnim2;
    public UnityEngine.AnimationClip attackPlayerWithBowAnim;
    public UnityEngine.AnimationClip runPlayerWithoutWeaponRightAnim;
    public UnityEngine.AnimationClip runPlayerWithSwordRightAnim;
    public UnityEngine.AnimationClip runPlayerWithBowRightAnim;
    public UnityEngine.AnimationClip runPlayerWithoutWeaponLeftAnim;
    public UnityEngine.AnimationClip runPlayerWithSwordLeftAnim;
    public UnityEngine.AnimationClip runPlayerWithBowLeftAnim;
    public UnityEngine.AnimationClip idlePlayerWithoutWeaponAnim;
    public UnityEngine.AnimationClip idlePlayerWithSwordAnim;
    public UnityEngine.AnimationClip idlePlayerWithBowAnim;
    public UnityEngine.AnimationClip jumpPlayerWithoutWeaponAnim;
    public UnityEngine.AnimationClip playerwalkAnim;
    public UnityEngine.AnimationClip HorseGetOnAnim;
    public UnityEngine.AnimationClip HorseGetOffAnim;
    public UnityEngine.AnimationClip HorseIdleAnim;
    public UnityEngine.AnimationClip HorseRunAnim;
    public UnityEngine.AnimationClip HorseJumpAnim;
    public UnityEngine.AnimationClip HorseLeftTurnAnim;
    public UnityEngine.AnimationClip HorseRightTurnAnim;
    public UnityEngine.AnimationClip HorseAttackWithBowAnim;
    public UnityEngine.AnimationClip horsewalkAnim;
    public UnityEngine.AnimationClip Horsetwolegjump;
    public UnityEngine.AnimationClip PlayerGetOnAnim;
    public UnityEngine.AnimationClip PlayerGetOffAnim;
    public UnityEngine.AnimationClip PlayerIdleAnim;
    public UnityEngine.AnimationClip PlayerRunAnim;
    public UnityEngine.AnimationClip PlayerRunSwordAnim;
    public UnityEngine.AnimationClip PlayerRunBowAnim;
    public UnityEngine.AnimationClip PlayerJumpAnim;
    public UnityEngine.AnimationClip PlayerLeftTurnAnim;
    public UnityEngine.AnimationClip PlayerRightTurnAnim;
    public UnityEngine.AnimationClip PlayerAttackWithBowAnim;
    public UnityEngine.AnimationClip playertwoleghorseAnim;
    public UnityEngine.AnimationClip runPlayerBackAnim;
    public UnityEngine.AnimationClip runPlayerForwAnim;
    public UnityEngine.AnimationClip runPlayerAimForwAnim;
    public UnityEngine.AnimationClip runPlayerAimBackAnim;
    public UnityEngine.AnimationClip runPlayerAimRightAnim;
    public UnityEngine.AnimationClip runPlayerAimLeftAnim;
    public UnityEngine.AnimationClip idlePlayerAnim;
    public UnityEngine.AnimationClip shootFrontPlayerAnim;
    public UnityEngine.AnimationClip deathAnim;
    public UnityEngine.AudioClip FireSound;
    public bool startFireSound = true;
    public UnityEngine.AudioClip walksoundclip;
    public UnityEngine.AudioClip Horsewalksoundclip;
    private UnityEngine.Vector3 cameraHorsePosition;
    private UnityEngine.Quaternion cameraHorseRotation;
    private UnityEngine.Vector3 cameraArcherPosition;
    private UnityEngine.Quaternion cameraArcherRotation;
    private UnityEngine.Vector3 zoomedArcherPosition;
    private UnityEngine.Quaternion zoomedArcherRotation;
    public UnityEngine.GameObject sword;
    public UnityEngine.GameObject bow;
    public UnityEngine.GameObject quiver;
    public UnityEngine.GameObject arrow1;
    public UnityEngine.GameObject horse;
    public UnityEngine.Transform cameraPivotParent;
    public UnityEngine.Transform archer;
    public UnityEngine.GameObject mainCamera;
    public UnityEngine.Vector2 camRotation;
    private bool isEnabled;
    public bool moving = false;
    public UnityEngine.Vector3 acceleration = UnityEngine.Vector3.zero;
    private UnityEngine.Transform thisTransform;
    private UnityEngine.CharacterController character;
    public Joystick moveJoystick;
    public Joystick rotateJoystick;
    public int countPos = 0;
    public GameController gameController;
    public Store store;
    public bool isStop = false;
    public UnityEngine.Vector3 tempVector;
    public UnityEngine.Vector2 absJoyPos;
    /// <summary>
    /// These statics outlive a scene reload, so Start sets each one back to its initial value.
    /// </summary>
    public static bool idleset = true;
    public static bool controller1 = false;
    public static bool camAdjust = false;
    /// <summary>
    /// Seconds left on the countdown. OnGUI formats it and resettimer puts it back to 3.
    /// </summary>
    public static float myTimer = 3;
    private string textTime;
    private int minutes = 0;
    private int seconds = 0;
    private int fraction = 0;
    public static bool check = false;
    public bool allowWalkSound = true;
    /// <summary>
    /// Plays at most one footstep every 0.5 s. The gate closes even when MusicOn is not "True", so
    /// the timing is the same with sound muted.
    /// </summary>
    public virtual void walksound() {
        if (allowWalkSound) {
            // PlayerPrefs holds the setting as text, and only the exact string "True" plays the
            // clip.
            if (UnityEngine.PlayerPrefs.GetString("MusicOn") == "True") audio.PlayOneShot(walksoundclip, 0.5f);
            allowWalkSound = false;
            Invoke("allowWalkSoundTrue", 0.5f);
        }
    }
    public virtual void allowWalkSoundTrue() => allowWalkSound = true;
    /// <summary>
    /// Sets weaponCount to one below Store.x before weaponChange runs, then clears
    /// FireButton.playIdleNow.
    /// </summary>
    public virtual void cass() {
        Store.weaponCount = Store.x;
        Store.weaponCount--;
        gameController.weaponChange();
        FireButton.playIdleNow = false;
    }
    public virtual void Start() {
        // Level 4 skips the delayed weapon setup and keeps weaponCount at 0. Other levels run cass
        // half a second after Start.
        if (UnityEngine.Application.loadedLevel != 4) Invoke("cass", 0.5f); else Store.weaponCount = 0;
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
        // ClampForever holds the last death frame instead of looping or snapping back.
        deathAnim.wrapMode = UnityEngine.WrapMode.ClampForever;
        thisTransform = GetComponent<UnityEngine.Transform>();
        character = GetComponent<UnityEngine.CharacterController>();
        UnityEngine.GameObject obj = UnityEngine.GameObject.Find("PlayerSpawn");
        // Without a PlayerSpawn object the player keeps its scene position.
        if (obj) thisTransform.position = obj.transform.position;
        // Legacy animation gives higher layers priority, so reverseShootAnim on 201 overrides
        // every other clip set here. StopSameLayer in the methods below stops only clips that
        // share the target clip's layer.
        UnityEngine.GameObject.Find("ArcherPlayer").animation[reverseShootAnim.name].layer = 201;
        UnityEngine.GameObject.Find("ArcherPlayer").animation[runPlayerWithoutWeaponForwAnim.name].layer = 21;
        UnityEngine.GameObject.Find("ArcherPlayer").animation[runPlayerWithBowForwAnim.name].layer = 23;
        UnityEngine.GameObject.Find("ArcherPlayer").animation[runPlayerWithoutWeaponBackAnim.name].layer = 24;
        UnityEngine.GameObject.Find("ArcherPlayer").animation[runPlayerWithBowBackAnim.name].layer = 26;
        // Horse clips use layers 42 to 49 and 60, apart from the rider's 21 to 26 and 50 to 59.
        horse.animation[HorseGetOnAnim.name].layer = 42;
        horse.animation[HorseGetOffAnim.name].layer = 43;
        horse.animation[HorseIdleAnim.name].layer = 44;
        horse.animation[HorseRunAnim.name].layer = 45;
        horse.animation[HorseLeftTurnAnim.name].layer = 46;
        horse.animation[HorseRightTurnAnim.name].layer = 47;
        horse.animation[HorseJumpAnim.name].layer = 48;
        horse.animation[HorseAttackWithBowAnim.name].layer = 49;
        horse.animation[Horsetwolegjump.name].layer = 60;
        UnityEngine.GameObject.Find("ArcherPlayer").animation[PlayerGetOnAnim.name].layer = 50;
        UnityEngine.GameObject.Find("ArcherPlayer").animation[PlayerRunAnim.name].layer = 53;
        UnityEngine.GameObject.Find("ArcherPlayer").animation[PlayerRunBowAnim.name].layer = 55;
        // The rider's mounted bow run plays at half speed.
        UnityEngine.GameObject.Find("ArcherPlayer").animation[PlayerRunBowAnim.name].speed = .5f;
        UnityEngine.GameObject.Find("ArcherPlayer").animation[PlayerAttackWithBowAnim.name].layer = 59;
    }
    public virtual void OnDisable() {
        arrow1.SetActive(false);
        GameController.isGUI = false;
    }
    /// <summary>
    /// GameController.isGUI follows this component's enabled state. The weapon button stays hidden
    /// on level 4, matching the no-weapon setup in Start.
    /// </summary>
    public virtual void OnEnable() {
        gameController.TopBar.SetActive(true);
        if (UnityEngine.Application.loadedLevel != 4) gameController.weaponbtn.SetActive(true);
        GameController.isGUI = true;
    }
    /// <summary>
    /// Disabling the component also runs OnDisable, which hides arrow1 and clears the GUI flag.
    /// </summary>
    public virtual void OnEndGame() {
        moveJoystick.Disable();
        rotateJoystick.Disable();
        enabled = false;
    }
    public virtual void isStopFunc() => isStop = false;
    /// <summary>
    /// Hides only the saddle renderer. The horse object stays active.
    /// </summary>
    public virtual void HorseDelayDisappear() => horse.transform.Find("horseSaddl").renderer.enabled = false;
    public virtual void idlesetfunc() {
        idleset = false;
        FireButton.ShootAnim = true;
    }
    /// <summary>
    /// A selected sword plays no run clip. With the bow, a playing "shoot" or "die1" clip is not
    /// interrupted, so these names must match the clips on ArcherPlayer.
    /// </summary>
    public virtual void RunForward() {
        if (FireButton.swordSelected) return;
        if (FireButton.bowSelected) {
            if (!UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("die1")) UnityEngine.GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowForwAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
        } else if (FireButton.noWeaponSelected) UnityEngine.GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithoutWeaponForwAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
    }
    /// <summary>
    /// Horse and rider cross-fade together so both change gait over the same 0.5 s. A playing
    /// "IdleHorseBowShoot" blocks the switch for both.
    /// </summary>
    public virtual void RunForwardWithHorse() {
        if (FireButton.swordSelected) return;
        if (FireButton.bowSelected) {
            if (!UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot")) {
                horse.animation.CrossFade(HorseRunAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
                UnityEngine.GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunBowAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
            }
        } else if (FireButton.noWeaponSelected) {
            horse.animation.CrossFade(HorseRunAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
            UnityEngine.GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
        }
    }
    public virtual void RunBackward() {
        if (FireButton.swordSelected) return;
        if (FireButton.bowSelected) {
            if (!UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("die1")) UnityEngine.GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowBackAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
        } else if (FireButton.noWeaponSelected) UnityEngine.GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithoutWeaponBackAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
    }
    public virtual void RunBackwardWithHorse() {
        if (FireButton.swordSelected) return;
        if (FireButton.bowSelected) {
            if (!UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot")) {
                horse.animation.CrossFade(HorseRunAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
                UnityEngine.GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunBowAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
            }
        } else if (FireButton.noWeaponSelected) {
            horse.animation.CrossFade(HorseRunAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
            UnityEngine.GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
        }
    }
    public virtual void RunLeft() {
        if (FireButton.swordSelected) return;
        if (FireButton.bowSelected) {
            if (!UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("die1")) UnityEngine.GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowLeftAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
        } else if (FireButton.noWeaponSelected) {
        }
    }
    /// <summary>
    /// Unlike the on-foot moves, this method and RunRightWithHorse do not check the selected
    /// weapon.
    /// </summary>
    public virtual void RunLeftWithHorse() {
        if (!UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot")) {
            horse.animation.CrossFade(HorseRightTurnAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
            UnityEngine.GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRightTurnAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
        }
    }
    public virtual void RunRight() {
        if (FireButton.swordSelected) return;
        if (FireButton.bowSelected) {
            if (!UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("die1")) {
            }
        } else if (FireButton.noWeaponSelected) UnityEngine.GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponRightAnim.name, UnityEngine.PlayMode.StopSameLayer);
    }
    public virtual void RunRightWithHorse() {
        if (!UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot")) {
            horse.animation.CrossFade(HorseLeftTurnAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
            UnityEngine.GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerLeftTurnAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
        }
    }
    public virtual void playerwalkforward() {
        if (!UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot")) UnityEngine.GameObject.Find("ArcherPlayer").animation.CrossFade(playerwalkAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
    }
    /// <summary>
    /// While the horse walks, the rider plays the idle clip.
    /// </summary>
    public virtual void horsewalkforward() {
        if (!UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot")) {
            horse.animation.CrossFade(horsewalkAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
            UnityEngine.GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerIdleAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
        }
    }
    public virtual void playerwalkbackward() {
        if (!UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("die1")) UnityEngine.GameObject.Find("ArcherPlayer").animation.CrossFade(playerwalkAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
    }
    public virtual void horsewalkbackward() {
        if (!UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot")) {
            horse.animation.CrossFade(horsewalkAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
            UnityEngine.GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerIdleAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
        }
    }
    /// <summary>
    /// Play switches at once, with none of the 0.5 s blend the straight-line moves use.
    /// </summary>
    public virtual void PlayerRunDiagonal() {
        if (!UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("die1")) UnityEngine.GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponForwAnim.name, UnityEngine.PlayMode.StopSameLayer);
    }
    public virtual void HorseRunDiagonal() {
        if (!UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot")) {
            horse.animation.Play(HorseRunAnim.name, UnityEngine.PlayMode.StopSameLayer);
            UnityEngine.GameObject.Find("ArcherPlayer").animation.Play(PlayerRunAnim.name, UnityEngine.PlayMode.StopSameLayer);
        }
    }
    public virtual void PlayerwalkDiagonal() {
        if (!UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("die1")) UnityEngine.GameObject.Find("ArcherPlayer").animation.Play(playerwalkAnim.name, UnityEngine.PlayMode.StopSameLayer);
    }
    public virtual void HorsewalkDiagonal() {
        if (!UnityEngine.GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot")) {
            horse.animation.Play(horsewalkAnim.name, UnityEngine.PlayMode.StopSameLayer);
            UnityEngine.GameObject.Find("ArcherPlayer").animation.Play(PlayerRunAnim.name, UnityEngine.PlayMode.StopSameLayer);
        }
    }
    /// <summary>
    /// OnGUI can run several times per frame, so the turn cross-fade and the timer formatting
    /// repeat for each GUI event.
    /// </summary>
    public virtual void OnGUI() {
        // The turn follows the sign of camRotation.x, and at exactly 0 neither turn clip starts.
        // This only runs while the horse is enabled.
        if (FireButton.enableHorse) if (!(camRotation.x <= 0)) horse.animation.CrossFade(HorseRightTurnAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer); else if (!(camRotation.x >= 0)) horse.animation.CrossFade(HorseLeftTurnAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
        // Once myTimer reaches 0 the fields keep their last values, so the text stops changing
        // instead of going negative.
        if (!(myTimer <= 0)) {
            minutes = (int)(myTimer / 60);
            seconds = (int)(myTimer % 60);
            // Hundredths of a second. A myTimer of 125.5 gives 2, 5 and 50, shown as "02:05:50".
            fraction = (int)(myTimer * 100 % 100);
        }
        textTime = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
    }
    /// <summary>
    /// Restores the same values Start sets.
    /// </summary>
    public virtual void resettimer() {
        minutes = 0;
        seconds = 0;
        fraction = 0;
        myTimer = 3;
    }
    public virtual void PlayIdleAndHideHorse() {
        horse.transform.Find("horseSaddl").renderer.enabled = false;
        UnityEngine.GameObject.Find("ArcherPlayer").animation.CrossFade(idlePlayerAnim.name, 0.2f, UnityEngine.PlayMode.StopSameLayer);
    }
    /// <summary>
    /// Only raises GameController.onDeath. Time.timeScale is not changed here.
    /// </summary>
    public virtual void timeScale0() => GameController.onDeath = true;
}

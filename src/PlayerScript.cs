/*
 * Drives the player's tank. Awake registers it with the game manager, copies reload, ammo, damage
 * and bullet speed into the gun, and caches its components. Start fills the info panel, sets up
 * the camera and, for levels other than Survive and Biathlon, schedules enemy tracking. Each
 * frame, Update turns input into gas, brake and steer values, aims the gun 200 units along the
 * camera view and turns the turret and camera. Bullet hits cut health and lead to a flash, smoke
 * or death, while doShoot and allowShooting limit firing with a timer.
 */
using UnityEngine;

[RequireComponent(typeof(RTCTankController))]
public class PlayerScript : AbstractTankScript
{
	PlayerDamageFlashScript damageFlashScript;
	public TankCameraScript.CameraPositions cameraPositions;
	// the sprite which be added to gameMenuController
	public Sprite aimSprite;
    // transform of the nearest enemy
	Transform enemyTransform;

    /// <summary>
    /// Serves both as the gun's reload time and as the delay before allowShooting turns firing back
    /// on.
    /// </summary>
    public float nextShootTime = 0.5f;
    public bool isCanShoot = true;

	protected override void Awake()
	{
        GameManager.instance.playerScript = this;

        gun.reloadTime = nextShootTime;
        gun.ammo = ammoCount;
        gun.bulletDamage = bulletDamage;
        gun.bulletVelocity = bulletSpeed;

		team = TanksManager.Team.A;
		setTags("Player");
        registerAndGetName();

		damageFlashScript = GetComponent<PlayerDamageFlashScript>();
		tankController = GetComponent<RTCTankController>();
		thisRigidbody = GetComponent<Rigidbody>();
		thisTransform = transform;

		// The base setup runs only after the controller, rigidbody and transform are cached.
		base.Awake();
	}

	void Start()
	{
        Time.timeScale = 1f;

		PanelInfoScript.healthBar = health;
		PanelInfoScript.maxHealth = health;
		PanelInfoScript.ammoBar = gun.ammo.ToString();

		// If there is no current level, neither repeating call is scheduled. The pointer refreshes
		// every 0.1 s from the enemy transform, which is looked up again only every 2 s.
		if(GameManager.instance.getCurrentLevel() != null && GameManager.instance.getCurrentLevel().gameType != Level.GameType.Survive && GameManager.instance.getCurrentLevel().gameType != Level.GameType.Biathlon)
		{
			InvokeRepeating("updateWayPointer", 0, 0.1f);
			InvokeRepeating("updateEnemyTransform", 0, 2);
		}

		// prepare the aim
		if(aimSprite != null && GameMenuController.instance != null)
		{
			GameMenuController.instance.addAim(aimSprite);
		}

		// With no current level the null-conditional makes this false, so no smoke is scheduled.
		if(GameManager.instance.getCurrentLevel()?.gameType == Level.GameType.Survive)
		{
			Invoke("doSmokeEffect", 1f);
		}

		TankCameraScript.instance.setup(cameraPositions);
	}

	void OnCollisionEnter(Collision col)
	{	
		if (health > 0 && col.gameObject.tag == "Bullet") 
		{
			var bullet = col.gameObject.GetComponent<RTCTankBullet>();
			// An impulse scaled by mass gives a velocity change of 5 along the bullet's forward,
			// whatever the tank's mass.
			thisRigidbody.AddForce(bullet.transform.forward * thisRigidbody.mass * 5f, ForceMode.Impulse);

			float damage = bullet.damage;

			// Adds up to ±25% variation, so 20 damage lands anywhere from 15 to 25.
			damage = damage * (1f + UnityEngine.Random.Range(-0.25f, 0.25f));

			health -= damage;
			damageFlashScript.doDamageFlash(damage);
			
			Color textColor = new Color32(229, 211, 163, 255);

			// Truncates to a whole percent of maxHealth, so 12.7 damage against 200 shows "- 6%".
			GameMenuController.instance.showDamageHint("- " + ((int)(100 * damage / maxHealth)).ToString() + "%", textColor); 

            PanelInfoScript.healthBar = health;

            // The target is always "P". The source is "A" for team A bullets and "B" for any other
            // team.
            string from = "A";
            string to = "P";

            if (bullet.ownerTeam == TanksManager.Team.A)
            {
                from = "A";
            }
            else
            {
                from = "B";
            }

            NativeController.trackEvent("hit f:" + from + " t:" + to);

			// The outer health > 0 check keeps later hits from repeating the death action.
			if(health <= 0)
			{
				doExplosion();
				GameManager.instance.doDeathAction(GameManager.DeathReason.DESTROY);
			}
            else if(GameManager.instance.getCurrentLevel()?.gameType == Level.GameType.Survive || health < 50)
			{
				doSmokeEffect();
			}
	    }
	}

	void doSmokeEffect()
	{
		float hp = health;

		if(GameManager.instance.getCurrentLevel()?.gameType == Level.GameType.Survive)
		{
			// In Survive, health is clamped to -1..49 so the smoke never drops to zero. At 49 it
			// is (1 - 0.98) / 50 = 0.0004, and at -1 it is 0.0204.
			hp = Mathf.Clamp(hp, -1, 49);
		}

		// Outside Survive this is only reached with health under 50, so the value stays positive.
		setSmoke((1f - hp / 50f) / 50);
	}

	void Update()
	{
        // show Speed
        PanelInfoScript.speed = thisRigidbody.velocity.magnitude;

		// track cameraRot and positions
		Transform cameraTransform = TankCameraScript.instance.getTransform(); 
		Registry.playerCurrentPosition = thisTransform.position;
		Registry.cameraRotation = cameraTransform.rotation;
		
		// boook to forward
		if(Mathf.Abs(InputManager.pitch) > 0.4)
		{
			// Reversing sets negative gas and a matching positive brake.
			if(InputManager.pitch > 0)
			{
				tankController.gasInput = InputManager.pitch * tankSpeed;
                tankController.brakeInput = 0;
				tankController.steerInput = InputManager.roll/2;
			}
			else
			{
				tankController.gasInput = InputManager.pitch * tankSpeed;
                tankController.brakeInput = -InputManager.pitch * tankSpeed;
				tankController.steerInput = InputManager.roll/2;
			}
		}
		else if(Mathf.Abs(InputManager.roll) > 0.4)
		{
			// A strong roll with weak pitch drives forward at full gas while steering fully to one
			// side.
			tankController.gasInput = tankSpeed * 1;
			tankController.steerInput = Mathf.Sign(InputManager.roll);
            tankController.brakeInput = 0;
		}
		else
		{
            if (InputManager.pitch > 0)
            {
                tankController.gasInput = InputManager.pitch * tankSpeed;
                tankController.brakeInput = 0;
            }
            else
            {
                tankController.gasInput = 0;
                tankController.brakeInput = -InputManager.pitch * tankSpeed;
            }

            // Steering flips when reversing. Mathf.Sign(0) is 1, so with no pitch the steer equals
            // the roll.
            tankController.steerInput = InputManager.roll * Mathf.Sign(InputManager.pitch);
		}
        
		gun.targetPosition = cameraTransform.position + cameraTransform.forward * 200;

		float forPowSpeed = TankCameraScript.instance.isZoomed ? 1 : 3;
		// A sensitivity of 0.5 gives speed 3 unzoomed and 1 zoomed.
		float speed = forPowSpeed * Mathf.Pow(PlayerModel.instance.sensitivity + 0.5f, 2);  
		float gunYAngle = (gun.transform.localRotation.eulerAngles.y > 180) ?  gun.transform.localRotation.eulerAngles.y - 360: gun.transform.localRotation.eulerAngles.y;
		
		if(InputManager.lookDirection.x != 0)
		{
			gun.rotationOfTheGun = Mathf.Sign(InputManager.lookDirection.x);
			gun.rotationSpeed = Mathf.Abs(InputManager.lookDirection.x) * 4 * speed * (TankCameraScript.instance.isZoomed ? ((GameManager.zoom / 60f) * 1.1f) : 1);
			gun.RotateGun();
		}

		// Maps 0..360 to -180..180, so 350 becomes -10.
		float camYAngle = (cameraTransform.localRotation.eulerAngles.x > 180) ?  cameraTransform.localRotation.eulerAngles.x - 360: cameraTransform.localRotation.eulerAngles.x;

		if(InputManager.lookDirection.y != 0)
		{
			// Stops tilting past 16 degrees only when the input pushes further out, so moving back
			// toward level is still allowed.
			if(!(Mathf.Abs(camYAngle) > 16f && Mathf.Sign(-InputManager.lookDirection.y) == Mathf.Sign(camYAngle)))
			{
                TankCameraScript.instance.verticalRotate(-InputManager.lookDirection.y * 0.25f * speed * (TankCameraScript.instance.isZoomed ? ((GameManager.zoom / 60f) * 1f) : 1));	
			}
		}

		baseUpdate();
	}

    public void doShoot()
    {
        // Fires only when the timer has reset, no shot is pending and ammo remains. The panel
        // shows the count one lower right away.
        if (isCanShoot && !gun.shoot && gun.ammo > 0)
        {
            gun.shoot = true;
            isCanShoot = false;
            PanelInfoScript.ammoBar = (gun.ammo - 1).ToString();
            Invoke("allowShooting", nextShootTime);
        }
    }

	void updateEnemyTransform()
	{
		enemyTransform = TanksManager.instance.getPlayerNearestEnemyTransform(this);
	}

	void updateWayPointer()
	{
		if(enemyTransform != null)
		{
			GameManager.instance.goalPosition = enemyTransform.position;
		}
		else
		{
			GameManager.instance.goalPosition = Vector4.zero;
		}
	}

    public void allowShooting()
    {
        isCanShoot = true;
    }

    public void removePalyer()
    {
        Destroy(gameObject);
    }

	private void trackPosition()
    {
    }
}

// The start: does Unity's part. Builds level 0 (the star map) and level 1 (the battle) as the scenes would hold them,
// with blank placeholder art and sound named after what they stand for, then plays the commands read from standard input.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Start must run before the command loop, so that level 0 is already built when the first
		// command is read.
		Start();
		Application.Run(Console.In, Console.Out);
	}

	// A new start of the game, nothing kept from an earlier one: the levels, the layer matrix, then level 0.
	public static void Start()
	{
		// Quit clears objects, any queued level and held input from an earlier start. Clearing
		// Levels afterwards keeps exactly these two builders at indexes 0 and 1, so a repeated
		// Start does not append them again.
		Application.Quit();
		Application.Levels.Clear();
		Application.Levels.Add(StarMap);
		Application.Levels.Add(BattleField);
		// Each pass sets one row of the symmetric matrix, and true means "ignore". Player bullets
		// touch only the enemy layer and enemy bullets; enemy bullets touch only the player layer
		// and player bullets. For example, player bullets against the player layer are ignored,
		// while enemy bullets against it are not. Both lines agree on the bullet-to-bullet pair,
		// so their order does not matter.
		for (int layer = 0; layer < 32; layer++)
		{
			Physics2D.IgnoreLayerCollision(BaseBehaviour.PlayerBullets, layer, layer != BaseBehaviour.EnemyLayer && layer != BaseBehaviour.EnemyBullets);
			Physics2D.IgnoreLayerCollision(BaseBehaviour.EnemyBullets, layer, layer != BaseBehaviour.PlayerLayer && layer != BaseBehaviour.PlayerBullets);
		}
		// LoadLevel only queues the index. This frame runs on an empty scene and builds level 0 at
		// its end, so level 0's scripts get their Start call in the next frame.
		Application.LoadLevel(0);
		Application.Frame();
	}

	static T Art<T>(string name) where T : UnityEngine.Object, new()
	{
		// The result carries only a name, which is all the stub prints when it is drawn or played.
		return new T { name = name };
	}

	static Sprite[] Frames(string name, int count)
	{
		// Names are numbered from 1: Frames("Explosion", 4) gives "Explosion 1" to "Explosion 4".
		return Enumerable.Range(1, count).Select(i => Art<Sprite>(name + " " + i)).ToArray();
	}

	// Gives each texture field of a script a blank texture named after the field.
	static void Textures(MonoBehaviour script)
	{
		// Only public fields whose type is exactly Texture2D match, and each one is named after
		// its field.
		foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(Texture2D)))
			field.SetValue(script, Art<Texture2D>(field.Name));
	}

	static GameObject MainCamera()
	{
		var camera = new GameObject("Main Camera");
		// The camera sits at z -10, back from the objects at z 0; the screen mapping uses only x
		// and y.
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		return camera;
	}

	static void Music(string clip)
	{
		// Two clips named from the argument, for example "Battle 1" and "Battle 2".
		new GameObject("Music").AddComponent<MusicPlayer>().Clips = new[] { Art<AudioClip>(clip + " 1"), Art<AudioClip>(clip + " 2") };
	}

	static void StarMap()
	{
		MainCamera();
		var planet = GameObject.CreatePrefab("Planet");
		planet.AddComponent<SpriteRenderer>();
		planet.AddComponent<LineRenderer>();
		planet.AddComponent<Planet>();
		var mainGame = GameObject.CreatePrefab("MainGame");
		var controller = mainGame.AddComponent<PlanetController>();
		// Sixteen sprites, named "Planet 1" to "Planet 16".
		controller.PlanetSprites = Frames("Planet", 16);
		controller.PlanetPrefab = planet;
		controller.Skin = Art<GUISkin>("Skin");
		controller.BuildSkin = Art<GUISkin>("BuildSkin");
		Textures(controller);
		new GameObject("MainGameSpawner").AddComponent<MainGameSpawner>().MainGame = mainGame;
		Music("Star map");
	}

	static void BattleField()
	{
		MainCamera().AddComponent<FollowCamera>();
		var background = new GameObject("Background");
		background.AddComponent<Renderer>();
		background.AddComponent<RollingTexture>();

		var explosion = GameObject.CreatePrefab("Explosion");
		explosion.AddComponent<SpriteRenderer>();
		explosion.AddComponent<SingleAnimation>().Animations = Frames("Explosion", 4);
		explosion.AddComponent<OnDeath>();
		var debris = GameObject.CreatePrefab("Debris");
		debris.AddComponent<SpriteRenderer>();
		debris.AddComponent<Rigidbody2D>();
		debris.AddComponent<LifeTime>().LifeInSeconds = 2f;
		debris.AddComponent<OnDeath>();
		// The three shot kinds differ only in speed: 8, 6 and 5. All of them spawn the same
		// explosion.
		Bullet laser = Shot("Laser", 8f, explosion), plasma = Shot("Plasma", 6f, explosion), missile = Shot("Missile", 5f, explosion);

		// The player's ship has health 100 and engine speed 3, and is on the player layer.
		var player = Ship("Player", BaseBehaviour.PlayerLayer, 100f, 3f, explosion, debris);
		player.tag = "Player";
		player.gameObject.AddComponent<PlayerController>();
		player.gameObject.AddComponent<BasicAnimation>().Frames = Frames("Player", 3);
		Armour(player, 20f, 2);
		Shield(player, 30f, 3f);
		// The laser fires 300 shots a minute, five a second, for 5 damage each. Each gun is a
		// child part of the ship.
		player.MainWeapon = new[] { Gun(player, laser, 300f, 5f, DamageType.Normal) };
		// The two secondary guns share the missile shot at 30 shots a minute each: 20
		// armour-piercing damage and 10 anti-shield damage.
		player.SecondaryWeapon = new[] { Gun(player, missile, 30f, 20f, DamageType.ArmourPiercing), Gun(player, missile, 30f, 10f, DamageType.AntiShield) };
		// Only the player is placed in the scene here, and its copy is renamed "Player". The other
		// ships are handed to BattleControl as configured objects.
		UnityEngine.Object.Instantiate(player.gameObject).name = "Player";

		var battle = new GameObject("BattleControl").AddComponent<BattleControl>();
		// AI guns fire 60 shots a minute, one a second. The ally has health 20, speed 2 and deals
		// 3 damage with lasers; the fighter has health 12, speed 1.8 and deals 2 with plasma.
		battle.PlayerAlly = AI(Ship("Ally", BaseBehaviour.PlayerLayer, 20f, 2f, explosion, debris), laser, 3f);
		battle.EnemySmall = AI(Ship("Fighter", BaseBehaviour.EnemyLayer, 12f, 1.8f, explosion, debris), plasma, 2f);
		// The cruiser has health 30 and speed 1.5, plus 10 armour in one layer and 10 shields
		// regaining 1; its plasma deals 4 damage.
		var large = Ship("Cruiser", BaseBehaviour.EnemyLayer, 30f, 1.5f, explosion, debris);
		Armour(large, 10f, 1);
		Shield(large, 10f, 1f);
		battle.EnemyLarge = AI(large, plasma, 4f);

		Textures(new GameObject("PlayerUI").AddComponent<PlayerUI>());
		Music("Battle");
	}

	// A bullet that flies for a second, and explodes when it dies.
	static Bullet Shot(string name, float speed, GameObject explosion)
	{
		var shot = GameObject.CreatePrefab(name);
		shot.AddComponent<Rigidbody2D>();
		shot.AddComponent<SpriteRenderer>();
		// The shot is given a lifetime of one second; OnDeath then spawns the explosion.
		shot.AddComponent<LifeTime>().LifeInSeconds = 1f;
		shot.AddComponent<OnDeath>().SpawnOnDeath = explosion;
		var bullet = shot.AddComponent<Bullet>();
		bullet.Speed = speed;
		return bullet;
	}

	// A ship's prefab: its body and hull, the engine as a child, and a death that explodes, throws debris and sounds.
	static SmallShip Ship(string name, int layer, float health, float speed, GameObject explosion, GameObject debris)
	{
		var ship = GameObject.CreatePrefab(name);
		// The layer must be set before any part is made, because Part copies the ship's layer at
		// creation time and does not follow later changes.
		ship.layer = layer;
		ship.AddComponent<Rigidbody2D>();
		ship.AddComponent<SpriteRenderer>().sprite = Art<Sprite>(name);
		var smallShip = ship.AddComponent<SmallShip>();
		ship.AddComponent<Health>().MaxHealth = health;
		var death = ship.AddComponent<OnDeath>();
		death.SpawnOnDeath = explosion;
		// The same debris object is listed three times, so one death yields three debris entries.
		death.Debries = new[] { debris, debris, debris };
		death.Audio = new[] { Art<AudioClip>("Explosion") };
		smallShip.Engine = Part<Engine>(smallShip, "Engine");
		smallShip.Engine.Speed = speed;
		return smallShip;
	}

	static T Part<T>(SmallShip ship, string name) where T : Component, new()
	{
		var part = GameObject.CreatePrefab(name);
		// A part shares its ship's layer, so the collision matrix treats it as part of the ship.
		part.layer = ship.gameObject.layer;
		part.transform.parent = ship.transform;
		return part.AddComponent<T>();
	}

	// A gun regains ammo as fast as it fires, as the help promises that ammo never runs out.
	static Weapon Gun(SmallShip ship, Bullet bullet, float shotsPerMinute, float damage, DamageType type)
	{
		// The part is named from the bullet, for example "Laser gun".
		var gun = Part<Weapon>(ship, bullet.name + " gun");
		gun.BulletSpawned = bullet;
		// With both values equal, say 300 and 300, ammo regenerates as fast as it is spent.
		gun.ShotsPerMinute = gun.AmmoRegenerationPerMinute = shotsPerMinute;
		gun.Damage = damage;
		gun.DamageType = type;
		gun.AudioOnFire = new[] { Art<AudioClip>(bullet.name) };
		return gun;
	}

	static GameObject AI(SmallShip ship, Bullet bullet, float damage)
	{
		ship.gameObject.AddComponent<SmallAI>();
		// This replaces any MainWeapon set before with a single gun. The GameObject is returned
		// because BattleControl's fields hold GameObjects.
		ship.MainWeapon = new[] { Gun(ship, bullet, 60f, damage, DamageType.Normal) };
		return ship.gameObject;
	}

	static void Armour(SmallShip ship, float armour, int layers)
	{
		var a = ship.gameObject.AddComponent<Armour>();
		a.MaxArmour = armour;
		a.NumberOfLayers = layers;
	}

	static void Shield(SmallShip ship, float shields, float regeneration)
	{
		var s = ship.gameObject.AddComponent<Shield>();
		// The shield starts full.
		s.MaxShields = s.CurrentShields = shields;
		s.ShieldRegeneration = regeneration;
	}
}

// The battle (level 1): its jobs, then the rules of shields, armour, hull, weapons, bullets and the AI.
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : Game
{
	static GameObject First(string name)
	{
		return Ships(BaseBehaviour.EnemyLayer).First(s => s.name == name + "(Clone)");
	}

	static Vector3 Heading(Component ship)
	{
		return ship.transform.rotation * Vector3.right;
	}

	// Fires the gun and puts its bullet there.
	static Bullet Shoot(Weapon gun, Vector3 at)
	{
		gun.Fire();
		Bullet bullet = Object.FindObjectsOfType(typeof(Bullet)).Cast<Bullet>().Last();
		bullet.transform.position = at;
		return bullet;
	}

	[Fact]
	public void BattleSetsAlliesNearThePlayerAndEnemiesFarAway()
	{
		Planet target = Attack();
		Vector3 player = Player.transform.position;
		GameObject[] allies = Ships(BaseBehaviour.PlayerLayer).Where(s => s.tag != "Player").ToArray();
		Assert.Equal(2, allies.Length);
		Assert.Equal(target.SmallShips + target.LargeShips, Ships(BaseBehaviour.EnemyLayer).Count);
		Assert.Equal(target.LargeShips, Ships(BaseBehaviour.EnemyLayer).Count(s => s.name == "Cruiser(Clone)"));
		Assert.All(allies, a => Assert.InRange(Vector3.Distance(a.transform.position, player), 1.5f, 7f));
		Assert.All(Ships(BaseBehaviour.EnemyLayer), e => Assert.InRange(Vector3.Distance(e.transform.position, player), 12f, 20f));
		Assert.Contains("label Player: True", Play("show"));
	}

	[Fact]
	public void PlayerShipMovesWithTheKeysTurnsToThePointerAndFires()
	{
		Attack();
		Vector3 start = Player.transform.position;
		Play("hold D\nhold UpArrow\nframes 50\nrelease D\nrelease UpArrow\nframes");
		Vector3 moved = Player.transform.position - start;
		Assert.InRange(moved.magnitude, 2.95f, 3.05f);
		Assert.Equal(moved.x, moved.y, 3);
		string fired = Play("frames 50\nmouse 112 384\nhold mouse0\nhold mouse1\nframes 3\nrelease mouse0\nrelease mouse1");
		Assert.Equal(-1f, Heading(Player).x, 3);
		Assert.Contains("play Laser", fired);
		Assert.Contains("play Missile", fired);
		Bullet[] shots = Object.FindObjectsOfType(typeof(Bullet)).Cast<Bullet>().ToArray();
		Assert.Contains(shots, b => b.name == "Laser(Clone)" && b.rigidbody2D.velocity.x < -7.9f && b.gameObject.layer == BaseBehaviour.PlayerBullets);
		Assert.Equal(new[] { DamageType.ArmourPiercing, DamageType.AntiShield }, shots.Where(b => b.name == "Missile(Clone)").Select(b => b.Type));
	}

	[Fact]
	public void WeaponsKeepTheirRateAndAmmoAndABulletDiesAtTheEndOfItsLife()
	{
		Attack();
		Play("frames 100");
		Weapon[] missiles = Player.SecondaryWeapon;
		missiles[0].CurrentAmmo = 0;
		Player.ShootSecondary();
		Player.ShootSecondary();
		Bullet missile = Object.FindObjectsOfType(typeof(Bullet)).Cast<Bullet>().Last();
		Assert.Equal(DamageType.AntiShield, missile.Type);
		Assert.Equal(99, missiles[1].CurrentAmmo);
		Assert.False(missiles[1].CanFire);
		Play("frames 49");
		Assert.True(missile != null);
		Play("frames 2");
		Assert.True(missile == null);
		Assert.Equal(0.51f, missiles[0].CurrentAmmo, 3);
		Assert.Contains(Object.FindObjectsOfType(typeof(SingleAnimation)), e => e.name == "Explosion(Clone)");
	}

	[Fact]
	public void DamageGoesThroughShieldThenArmourThenHullUntilTheShipDies()
	{
		Attack();
		SmallShip cruiser = First("Cruiser").GetComponent<SmallShip>();
		cruiser.TakeDamage(new Damage(6, DamageType.Normal));
		Assert.Equal(new[] { 7f, 7f, 30f }, new[] { cruiser.Shield.CurrentShields, cruiser.Armour.CurrentArmour, cruiser.Health.CurrentHealth });
		cruiser.TakeDamage(new Damage(25, DamageType.ArmourPiercing));
		Assert.True(cruiser.Shield.ShieldDown);
		Assert.Equal(0, cruiser.Armour.NumberOfLayers);
		Assert.Equal(29f, cruiser.Health.CurrentHealth);
		cruiser.TakeDamage(new Damage(30, DamageType.Normal));
		Assert.False(cruiser.IsAlive);
	}

	[Fact]
	public void ADeadShipExplodesThrowsDebrisSoundsAndIsRemoved()
	{
		Attack();
		GameObject fighter = First("Fighter");
		Vector3 at = fighter.transform.position;
		string died = Play("frames", () => Kill(fighter));
		Assert.Contains("play Explosion", died);
		Assert.True(fighter == null);
		GameObject explosion = Object.FindObjectsOfType(typeof(SingleAnimation)).Cast<SingleAnimation>().Single().gameObject;
		Assert.Equal(at, explosion.transform.position);
		Assert.Equal(3, Object.FindObjectsOfType(typeof(LifeTime)).Count(l => l.name == "Debris(Clone)"));
		Play("frames 8");
		Assert.Equal("Explosion 2", explosion.GetComponent<SpriteRenderer>().sprite.name);
		Play("frames 30");
		Assert.True(explosion == null);
	}

	[Fact]
	public void AIShipsTurnToTheNearestFoeCloseInKeepApartAndFireInRange()
	{
		Play("click Medium\nframes");
		Select(Enemy);
		Play("click Attack\nframes 2");
		Assert.All(Ships(BaseBehaviour.EnemyLayer), e => Assert.Equal(2.1f, e.GetComponent<SmallShip>().Engine.Speed));
		SmallAI fighter = First("Fighter").GetComponent<SmallAI>();
		System.Func<float> closest = () => Ships(BaseBehaviour.PlayerLayer).Min(s => Vector3.Distance(s.transform.position, fighter.transform.position));
		float distance = closest();
		Play("frames 10");
		Assert.True(closest() < distance);
		GameObject nearest = Ships(BaseBehaviour.PlayerLayer).First(s => Vector3.Distance(s.transform.position, fighter.transform.position) == closest());
		Assert.Equal(nearest, fighter.Target);
		Assert.True(Vector3.Dot(Heading(fighter), (nearest.transform.position - fighter.transform.position).normalized) > 0.99f);

		foreach (GameObject ally in Ships(BaseBehaviour.PlayerLayer).Where(s => s.tag != "Player").ToArray())
			Kill(ally);
		Play("frames");
		GameObject other = Ships(BaseBehaviour.EnemyLayer).First(s => s != fighter.gameObject);
		Vector3 player = Player.transform.position;
		fighter.transform.position = player + new Vector3(1f, 0.2f, 0);
		other.transform.position = player + new Vector3(1f, -0.3f, 0);
		Assert.Contains(other, BaseBehaviour.GetObjectsOnLayerWithRange(BaseBehaviour.EnemyLayer, fighter.transform.position, 0.3f));
		string fired = Play("frames");
		Assert.True(fighter.rigidbody2D.velocity.y > 0);
		Assert.True(other.rigidbody2D.velocity.y < 0);
		other.transform.position = fighter.transform.position + new Vector3(0, -0.5f, 0);
		fighter.rigidbody2D.velocity = other.rigidbody2D.velocity = Vector2.zero;
		Play("frames");
		Assert.True(fighter.rigidbody2D.velocity.y > 0 && other.rigidbody2D.velocity.y < 0);
		Assert.Contains("play Plasma", fired + Play("frames 50"));
	}

	[Fact]
	public void HudShowsTheCountsTheHullAndOneIconForEachArmourLayerAndTheStandingShield()
	{
		Planet target = Attack();
		string hud = Play("show");
		Assert.Contains("label Enemies: " + (target.SmallShips + target.LargeShips) + "\nlabel Allies: 2\nlabel Player: True", hud);
		Assert.Contains("texture Hull\ntexture TopLeftMenu\ntexture Armour\ntexture Armour\ntexture Shield\n", hud);
		Player.TakeDamage(new Damage(70, DamageType.Normal));
		Assert.Contains("texture TopLeftMenu\ntexture Armour\nobject", Play("frames\nshow"));
	}

	[Fact]
	public void ABattleWonByPlayingCountsTheSurvivorsAndLoadsTheMap()
	{
		Planet target = Attack();
		string fight = Fight();
		Assert.Contains("Loaded level 0", fight);
		Assert.DoesNotContain("Exception", fight);
		Assert.Equal(1, target.owner);
		Assert.InRange(Map.PlayerNumberOfShips, 0, 2);
		Assert.False(Map.inBattle);
	}

	[Fact]
	public void ABattleLostByStandingStillLeavesTheSurvivingEnemiesOnThePlanet()
	{
		NewGame();
		Map.PlayerNumberOfShips = 0;
		Planet target = Enemy;
		int small = target.SmallShips, large = target.LargeShips;
		Select(target);
		string output = Play("click Attack\nframes 2");
		Kill(First("Fighter"));
		for (int i = 0; i < 60 && !output.Contains("Loaded level 0"); i++)
			output += Play("frames 100");
		Assert.Contains("Loaded level 0", output + Play("frames"));
		Assert.Equal(new[] { 0, small - 1, large, 0 }, new[] { target.owner, target.SmallShips, target.LargeShips, Map.PlayerNumberOfShips });
	}

	[Fact]
	public void CameraFollowsThePlayerAndZoomsBetweenItsLimits()
	{
		Attack();
		Play("hold A\nframes 30");
		Vector3 camera = Camera.main.transform.position, player = Player.transform.position;
		Assert.Equal(new Vector2(player.x, player.y), new Vector2(camera.x, camera.y));
		Assert.InRange(Camera.main.orthographicSize, 2f, 4.5f);
	}

	[Fact]
	public void BackgroundScrollsAndThePlayerSpriteCyclesItsFrames()
	{
		Attack();
		Play("frames 36");
		Vector2 offset = Object.FindObjectsOfType(typeof(RollingTexture)).Cast<RollingTexture>().Single().renderer.material.mainTextureOffset;
		Assert.Equal(0.38f, offset.x, 4);
		Assert.Equal("Player 2", Player.GetComponent<SpriteRenderer>().sprite.name);
		Play("frames 25");
		Assert.Equal("Player 3", Player.GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void ShieldTakesSmallHitsAbsorbsHalfOfLargeOnesFallsAndRegenerates()
	{
		Attack();
		Shield shield = Player.Shield;
		Assert.Equal(0, shield.HandleDamage(new Damage(2, DamageType.Normal)).Amount);
		Assert.Equal(3, shield.HandleDamage(new Damage(6, DamageType.Normal)).Amount);
		Assert.Equal(0, shield.HandleDamage(new Damage(1, DamageType.AntiShield)).Amount);
		Assert.Equal(21f, shield.CurrentShields);
		Assert.Equal(29f, shield.HandleDamage(new Damage(50, DamageType.Normal)).Amount);
		Assert.True(shield.ShieldDown && shield.CurrentShields == 0);
		Assert.Equal(7f, shield.HandleDamage(new Damage(7, DamageType.AntiShield)).Amount);
		Play("frames 5");
		Assert.True(shield.ShieldDown);
		shield.CurrentShields = 1;
		shield.ShieldDown = false;
		Assert.Equal(1.75f, shield.HandleDamage(new Damage(2, DamageType.AntiShield)).Amount);
		shield.CurrentShields = 29.99f;
		Play("frames");
		Assert.False(shield.ShieldDown);
		Assert.Equal(30f, shield.CurrentShields);
	}

	[Fact]
	public void ArmourHalvesSmallHitsLosesLayersAndLetsPiercingDamageThrough()
	{
		Attack();
		Armour armour = Player.Armour;
		Assert.Equal(0, armour.HandleDamage(new Damage(1, DamageType.Normal)).Amount);
		Assert.Equal(19.5f, armour.CurrentArmour);
		armour.HandleDamage(new Damage(19.5f, DamageType.Normal));
		Assert.Equal(1, armour.NumberOfLayers);
		Assert.Equal(20f, armour.CurrentArmour);
		Assert.Equal(0, armour.HandleDamage(new Damage(5, DamageType.ArmourPiercing)).Amount);
		Assert.Equal(10f, armour.HandleDamage(new Damage(25, DamageType.ArmourPiercing)).Amount);
		armour.HandleDamage(new Damage(5, DamageType.Normal));
		Assert.Equal(0, armour.NumberOfLayers);
		Assert.Equal(5f, armour.HandleDamage(new Damage(5, DamageType.Normal)).Amount);
		Armour plated = First("Cruiser").GetComponent<Armour>();
		plated.HandleDamage(new Damage(30, DamageType.ArmourPiercing));
		Assert.Equal(5f, plated.HandleDamage(new Damage(5, DamageType.Normal)).Amount);
	}

	[Fact]
	public void HullHealsUpToItsMaximumAndDiesAtZero()
	{
		Attack();
		SmallShip fighter = First("Fighter").GetComponent<SmallShip>();
		fighter.TakeDamage(new Damage(5, DamageType.Normal));
		fighter.Health.Heal(3);
		Assert.Equal(10f, fighter.Health.CurrentHealth);
		fighter.Health.Heal(100);
		Assert.Equal(12f, fighter.Health.CurrentHealth);
		fighter.TakeDamage(new Damage(11, DamageType.Normal));
		Assert.True(fighter.IsAlive);
		fighter.TakeDamage(new Damage(1, DamageType.Normal));
		Assert.False(fighter.IsAlive);
	}

	[Fact]
	public void ABulletHurtsAShipAndDiesPassesAStandingShieldAndDiesWithABulletItMeets()
	{
		Attack();
		foreach (GameObject ally in Ships(BaseBehaviour.PlayerLayer).Where(s => s.tag != "Player").ToArray())
			Kill(ally);
		Play("frames 100");
		GameObject fighter = First("Fighter"), cruiser = First("Cruiser");
		fighter.transform.position = Player.transform.position + new Vector3(0, -4, 0);
		cruiser.transform.position = Player.transform.position + new Vector3(4, -4, 0);
		Bullet missile = Shoot(Player.SecondaryWeapon[1], fighter.transform.position), laser = Shoot(Player.MainWeapon[0], cruiser.transform.position);
		Play("frames");
		Assert.Equal(2f, fighter.GetComponent<Health>().CurrentHealth);
		Assert.True(missile == null);
		Assert.Equal(7.5f, cruiser.GetComponent<Shield>().CurrentShields, 1);
		Assert.Equal(30f, cruiser.GetComponent<Health>().CurrentHealth);
		Assert.True(laser != null);
		Vector3 away = Player.transform.position + new Vector3(0, -8, 0);
		Bullet plasma = Shoot(fighter.GetComponent<SmallShip>().MainWeapon[0], away), piercing = Shoot(Player.SecondaryWeapon[0], away);
		Play("frames");
		Assert.True(plasma == null && piercing == null);
		Assert.Equal(2f, fighter.GetComponent<Health>().CurrentHealth);
	}
}

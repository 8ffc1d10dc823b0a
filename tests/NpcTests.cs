using Cyvizo.Util.Messagin;
using UnityEngine;
using Xunit;
using elvin.characters.elvin;

public class NpcTests : Host {
	[Fact]
	public void J14_MovingAndShootingNpcs () {
		Elvin elvin = Play();
		Chicken chicken = Npc<Chicken>("Chicken", 5);
		Animator hen = chicken.GetComponentInChildren<Animator>();
		hen.behaviours.Add(new HenKOState());
		FlipSensor sensor = Scenes.Add<FlipSensor>("FlipSensor", chicken);
		sensor.WallSensor = sensor.transform;
		sensor.FallSenson = Scenes.Add<Transform>("Edge", sensor);
		sensor.FallSenson.position = new Vector3(5, -0.6f, 0);
		sensor.WhatIsWallLayer = 1 << 9;
		sensor.WhatIsGroundLayer = 1 << Scenes.GroundLayer;
		sensor.UpdateTime = 1;
		chicken.flipSensor = sensor.gameObject;
		BadElf badElf = Npc<BadElf>("BadElf", 6);
		badElf.flipSensor = Scenes.Add<Transform>("ElfSensor", badElf).gameObject;
		SnowBall ball = Npc<SnowBall>("SnowBall", 7);
		LinealMovement fish = Npc<LinealMovement>("Shoal", 8);
		fish.direction = Direction.rigth;
		fish.Speed = 1;
		Shoal shoal = fish.gameObject.AddComponent<Shoal>();
		WindowElf window = Npc<WindowElf>("WindowElf", 9);
		window.Collider = Scenes.Add<Transform>("WindowCollider", window).gameObject;
		AkayanBridge bridge = Npc<AkayanBridge>("Bridge", 10);
		bridge.state = InAndOut.inialState.Out;
		UndulatingMovement wave = Npc<UndulatingMovement>("Wave", 11);
		wave.Speed = new Vector2(1, 1);
		wave.AnimCurve = new AnimationCurve(new Keyframe(0, 1));
		GameObject elfrod = Obj("Elfrod");
		GameObject trigger = new GameObject("StartMoving");
		trigger.SetActive(false);
		trigger.AddComponent<StartMovingCollider>().Set("entities", new[] { chicken.gameObject, badElf.gameObject, ball.gameObject, shoal.gameObject, window.gameObject, bridge.gameObject, wave.gameObject, elfrod });
		trigger.SetActive(true);
		Engine.Frame();
		trigger.SendMessage("OnTriggerEnter2D", elvin.bodyCollider);
		Assert.False(trigger.activeSelf);
		Engine.Frames(5);
		Assert.True(chicken.transform.position.x < 5);
		Assert.True(badElf.transform.position.x > 6);
		Assert.Equal(-0.5f, ball.GetComponent<Rigidbody2D>().velocity.x);
		Assert.True(shoal.transform.position.x > 8);
		Assert.True(wave.transform.position.x > 11 && wave.transform.position.y > 0);
		Assert.Equal(new Vector2(1, 0), elfrod.GetComponent<Rigidbody2D>().velocity);
		Assert.True(window.GetComponentInChildren<Animator>().GetBool("Out"));
		Assert.False(window.Collider.activeSelf);
		Assert.True(bridge.GetComponentInChildren<Animator>().GetBool("In"));

		BoxCollider2D wall = Scenes.Add<BoxCollider2D>("Wall");
		wall.gameObject.layer = 9;
		wall.transform.position = sensor.transform.position;
		Engine.Frames(50);
		Assert.Equal(-1, chicken.transform.localScale.x);
		Object.Destroy(wall.gameObject);
		sensor.FallSenson.position = new Vector3(0, 5, 0);
		Engine.Frames(50);
		Assert.Equal(1, chicken.transform.localScale.x);
		hen.GetBehaviour<HenKOState>().OnStateEnter(hen, new AnimatorStateInfo(), 0);
		float x = chicken.transform.position.x;
		badElf.Flip();
		float elfX = badElf.transform.position.x;
		Engine.Frames(3);
		Assert.Equal(x, chicken.transform.position.x);
		Assert.Equal(elfX, badElf.transform.position.x);

		BoxCollider2D elfrodBody = elfrod.AddComponent<BoxCollider2D>();
		Scenes.Add<ElfrodJumpCollider>("ElfrodJump").gameObject.SendMessage("OnTriggerEnter2D", elfrodBody);
		Assert.Equal(3, elfrod.GetComponent<Rigidbody2D>().velocity.y, 3);
		elfrod.SendMessage("OnTriggerEnter2D", Scenes.Add<BoxCollider2D>("Stone", null, "Piedra"));
		Assert.True(elfrod.GetComponentInChildren<Animator>().GetBool("Fall"));
		Assert.Equal(Vector2.zero, elfrod.GetComponent<Rigidbody2D>().velocity);

		Egg egg = Npc<Egg>("Egg", 20);
		ShootByDistance shooting = egg.gameObject.AddComponent<ShootByDistance>();
		shooting.DistanceToShoot = 100;
		shooting.shootsNumber = 3;
		Animator eggAnim = egg.GetComponentInChildren<Animator>();
		Engine.Frame();
		Assert.True(eggAnim.GetBool("Shoot"));
		new StopShoots().OnStateEnter(eggAnim, new AnimatorStateInfo(), 0);
		Engine.Frames(90);
		Assert.False(eggAnim.GetBool("Shoot"));
		Engine.Frames(15);
		Assert.True(eggAnim.GetBool("Shoot"));
		eggAnim.SetBool("Shoot", false);
		MessageBus.Instance.Notify<PlayerDead>(null);
		Time.timeScale = 1;
		Engine.Frames(120);
		Assert.False(eggAnim.GetBool("Shoot"));

		Crab crab = Npc<Crab>("Crab", 30);
		Scenes.Add<ShootTrigger>("CrabTrigger", crab).gameObject.SendMessage("OnTriggerEnter2D", elvin.bodyCollider);
		Assert.True(crab.GetComponentInChildren<Animator>().GetBool("Shoot"));
		InstantiateBullet gun = crab.gameObject.AddComponent<InstantiateBullet>();
		gun.bulletSpawner = crab.transform;
		gun.bulletPrefab = Scenes.Prefab("Bullet");
		gun.ActivateBullet();
		GameObject bullet = Obj("Bullet(Clone)");
		Assert.True(bullet.activeSelf);
		Assert.Equal(crab.transform.position, bullet.transform.position);
		Engine.Frames(251);
		Assert.True(bullet == null);

		DeactivateByDistance behind = Npc<DeactivateByDistance>("Behind", elvin.transform.position.x - 5);
		new PlaySoundBehaviour { clip = new AudioClip { name = "cluck" } }.OnStateEnter(hen, new AnimatorStateInfo(), 0);
		RandomizeSortingOrder leaf = Scenes.Add<SpriteRenderer>("Leaf").gameObject.AddComponent<RandomizeSortingOrder>();
		leaf.min = 5;
		leaf.max = 6;
		Engine.Frame();
		Assert.False(behind.gameObject.activeSelf);
		Assert.Equal(1, Played("cluck"));
		Assert.Equal(5, leaf.GetComponent<SpriteRenderer>().sortingOrder);
	}
}

-- The game database: every table DatabaseManager reads, with the columns of the DB_* classes.
-- SimpleSQLManager runs this script once to build the database file.

CREATE TABLE Audio (ID INTEGER PRIMARY KEY, Type INTEGER, AudioName TEXT, Path TEXT);
INSERT INTO Audio (ID, Type, AudioName, Path) VALUES
 (1, 1, 'menu', 'Audio/menu'), (2, 1, 'level', 'Audio/level'), (3, 2, 'fly', 'Audio/fly'),
 (4, 2, 'bt', 'Audio/bt'), (5, 2, 'turn', 'Audio/turn'), (6, 2, 'win', 'Audio/win'),
 (7, 2, 'enemyzidan', 'Audio/enemyzidan'), (8, 2, 'boom', 'Audio/boom'), (9, 2, 'bighole', 'Audio/bighole');

CREATE TABLE Ship (ShipId INTEGER PRIMARY KEY, ShipName TEXT, Num INTEGER, PaoSpeed REAL, PaoKouNum INTEGER,
 Armor INTEGER, ArmorLevel INTEGER, Speed INTEGER, SpeedLevel INTEGER, Damage INTEGER, DamageLevel INTEGER,
 Reload REAL, ReloadLevel INTEGER, Bullet INTEGER, Plane INTEGER, ProtectionCcoverNum INTEGER, Missile INTEGER,
 God INTEGER, Price INTEGER, Level INTEGER, AssetPath TEXT, GameAssetPath TEXT);
INSERT INTO Ship VALUES (1, 'Destroyer', 1, 1, 2, 3000, 0, 30, 0, 50, 0, 2, 0, 100, 0, 1, 2, 0, 0, 0, '', '');

CREATE TABLE ShipItemLevel (ShipId INTEGER, ItemLevel INTEGER, Armor REAL, ArmorPrice INTEGER, Speed REAL,
 SpeedPrice INTEGER, Damage REAL, DamagePrice INTEGER, Reload REAL, ReloadPrice INTEGER);
INSERT INTO ShipItemLevel VALUES (1, 1, 1.1, 500, 1.1, 500, 1.1, 500, 0.9, 500);

-- Shop planes come first with ids 1..10, then the enemy planes with ids above 10.
CREATE TABLE Plane (PlaneId INTEGER PRIMARY KEY, PlaneName TEXT, Num INTEGER, PaoSpeed REAL, PaoKouNum INTEGER,
 Armor REAL, ArmorLevel INTEGER, Speed REAL, SpeedLevel INTEGER, Damage REAL, DamageLevel INTEGER,
 Reload REAL, ReloadLevel INTEGER, Bullet INTEGER, Plane INTEGER, ProtectionCcoverNum INTEGER, Missile INTEGER,
 God INTEGER, Price INTEGER, Level INTEGER, AssetPath TEXT, GameAssetPath TEXT, MaxSpeed INTEGER,
 MaxSpeedTime INTEGER, MaxHeight INTEGER, MaxBullet INTEGER, RotationSpeed REAL, ShootSpeed REAL,
 OwnWeaponNum INTEGER, WeaponTotalNum INTEGER, BallisticsMaxNum INTEGER, LaserMaxNum INTEGER,
 MissileMaxNum INTEGER, BallisticsId INTEGER, LaserId INTEGER, MissileId INTEGER);
INSERT INTO Plane VALUES
 (1, 'Swallow', 1, 1, 2, 1000, 0, 300, 0, 20, 0, 2.0, 0, 200, 0, 1, 2, 0, 0, 0, 'Prefab/Plane/Plane1', 'Prefab/Plane/Plane1', 400, 3, 3000, 200, 60, 1, 2, 3, 2, 0, 2, 1, 0, 3),
 (2, 'Falcon', 1, 1, 2, 2000, 0, 400, 0, 35, 0, 1.5, 0, 300, 0, 2, 3, 0, 3000, 5, 'Prefab/Plane/Plane2', 'Prefab/Plane/Plane2', 500, 3, 3000, 300, 70, 1, 3, 3, 2, 1, 2, 1, 2, 3),
 (3, 'Eagle', 1, 1, 4, 3000, 0, 500, 0, 50, 0, 1.0, 0, 400, 0, 3, 4, 0, 8000, 10, 'Prefab/Plane/Plane3', 'Prefab/Plane/Plane3', 600, 3, 3000, 400, 80, 1, 3, 3, 4, 1, 2, 4, 2, 5),
 (4, 'Hawk', 1, 1, 4, 3300, 0, 520, 0, 52, 0, 1.0, 0, 400, 0, 3, 4, 0, 12000, 15, 'Prefab/Plane/Plane3', 'Prefab/Plane/Plane3', 600, 3, 3000, 400, 80, 1, 3, 3, 4, 1, 2, 4, 2, 5),
 (5, 'Kestrel', 1, 1, 4, 3600, 0, 540, 0, 54, 0, 1.0, 0, 400, 0, 3, 4, 0, 16000, 20, 'Prefab/Plane/Plane3', 'Prefab/Plane/Plane3', 600, 3, 3000, 400, 80, 1, 3, 3, 4, 1, 2, 4, 2, 5),
 (6, 'Condor', 1, 1, 4, 3900, 0, 560, 0, 56, 0, 0.9, 0, 400, 0, 3, 4, 0, 20000, 25, 'Prefab/Plane/Plane3', 'Prefab/Plane/Plane3', 600, 3, 3000, 400, 80, 1, 3, 3, 4, 1, 2, 4, 2, 5),
 (7, 'Heron', 1, 1, 4, 4200, 0, 580, 0, 58, 0, 0.9, 0, 400, 0, 3, 4, 0, 25000, 30, 'Prefab/Plane/Plane3', 'Prefab/Plane/Plane3', 600, 3, 3000, 400, 80, 1, 3, 3, 4, 1, 2, 4, 2, 5),
 (8, 'Osprey', 1, 1, 4, 4500, 0, 600, 0, 60, 0, 0.9, 0, 400, 0, 3, 4, 0, 30000, 35, 'Prefab/Plane/Plane3', 'Prefab/Plane/Plane3', 600, 3, 3000, 400, 80, 1, 3, 3, 4, 1, 2, 4, 2, 5),
 (9, 'Albatross', 1, 1, 4, 4800, 0, 620, 0, 62, 0, 0.8, 0, 400, 0, 3, 4, 0, 36000, 40, 'Prefab/Plane/Plane3', 'Prefab/Plane/Plane3', 600, 3, 3000, 400, 80, 1, 3, 3, 4, 1, 2, 4, 2, 5),
 (10, 'Phoenix', 1, 1, 4, 5100, 0, 640, 0, 64, 0, 0.8, 0, 400, 0, 3, 4, 0, 42000, 45, 'Prefab/Plane/Plane3', 'Prefab/Plane/Plane3', 600, 3, 3000, 400, 80, 1, 3, 3, 4, 1, 2, 4, 2, 5),
 (11, 'Raider', 1, 1, 1, 100, 0, 200, 0, 5, 0, 1.0, 0, 100, 0, 0, 0, 0, 0, 0, 'Prefab/Plane/Enemy1', 'Prefab/Plane/Enemy1', 300, 0, 3000, 100, 40, 1, 1, 1, 1, 0, 0, 1, 0, 0),
 (12, 'Hunter', 1, 1, 2, 200, 0, 250, 0, 8, 0, 1.0, 0, 100, 0, 0, 1, 0, 0, 0, 'Prefab/Plane/Enemy2', 'Prefab/Plane/Enemy2', 300, 0, 3000, 100, 40, 1, 3, 3, 1, 1, 1, 1, 2, 3);

-- ItemLevel L holds a stat's multiplier at upgrade level L and the price of buying level L;
-- OpenLevel is the level whose clear opens that upgrade level.
CREATE TABLE PlaneItemLevel (PlaneId INTEGER, ItemLevel INTEGER, Armor REAL, ArmorPrice INTEGER, Speed REAL,
 SpeedPrice INTEGER, Damage REAL, DamagePrice INTEGER, Reload REAL, ReloadPrice INTEGER, OpenLevel INTEGER);
INSERT INTO PlaneItemLevel
 WITH RECURSIVE p(id) AS (SELECT 1 UNION ALL SELECT id + 1 FROM p WHERE id < 10),
 l(lv) AS (SELECT 1 UNION ALL SELECT lv + 1 FROM l WHERE lv < 3)
 SELECT id, lv, 1 + 0.1 * lv, 200 * lv * id, 1 + 0.1 * lv, 150 * lv * id, 1 + 0.1 * lv, 250 * lv * id,
  1 - 0.1 * lv, 100 * lv * id, 3 * lv FROM p, l;

-- 21 levels a stage, four stages; only level 1 starts open.
CREATE TABLE Level (Id INTEGER PRIMARY KEY, LevelId INTEGER, LevelIndex INTEGER, Finish INTEGER, BossFlag INTEGER,
 RewardMoney INTEGER, ReplayMoney INTEGER, ScenePath TEXT, Plane1 REAL, Plane2 REAL, Plane3 REAL, Plane4 REAL,
 Plane5 REAL, Plane6 REAL, Plane7 REAL, Plane8 REAL, Plane9 REAL, Plane10 REAL);
INSERT INTO Level
 WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 84)
 SELECT i, (i - 1) / 21 + 1, (i - 1) % 21 + 1, CASE WHEN i = 1 THEN 0 ELSE -1 END,
  CASE WHEN i % 21 = 0 THEN 2 WHEN i % 7 = 0 THEN 1 ELSE 0 END, 100 + 10 * i, 20 + i, 'Classic',
  1.0, 0.9, 0.8, 1, 1, 1, 1, 1, 1, 1 FROM n;

-- Two waves a level (Day = level Id): four planes after 1 s, four more 15 s later.
CREATE TABLE DayRefresh (Id INTEGER PRIMARY KEY, Day INTEGER, PlaneNum INTEGER, PaoSpeed REAL, PaoNum INTEGER,
 Reload REAL, RefreshTime REAL, RefreshNum INTEGER, RefreshCount INTEGER, RefreshRule TEXT, HealthAddition REAL,
 AttackAddition REAL, BulletNum INTEGER, BulletRate REAL, WeaponsCoolingTotalTime REAL, mAttactDuration REAL,
 mFreezeDirectionTotalTime REAL, mTrackLockDirectionInterval REAL, mTrackLockDirectionTotalTime REAL);
INSERT INTO DayRefresh
 WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 84),
 w(k, t, rule) AS (VALUES (1, 1, '11,50,12,50'), (2, 15, '11,100'))
 SELECT (i - 1) * 2 + k, i, 4, 1, 0, 1, t, 4, 4, rule, 1 + 0.05 * i, 1 + 0.05 * i, 20, 1, 2, 1, 1, 0.5, 2
 FROM n, w ORDER BY i, k;

CREATE TABLE CHECKPOINT (Id INTEGER PRIMARY KEY, Speed REAL, RotationSpeed REAL, Damage REAL, Health REAL);
INSERT INTO CHECKPOINT
 WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 84)
 SELECT i, 1000, 50, 10 + i, 100 + 10 * i FROM n;

CREATE TABLE CHECKPOINTCONTROL (Id INTEGER PRIMARY KEY);
INSERT INTO CHECKPOINTCONTROL VALUES (1), (2), (3), (4);

CREATE TABLE WEAPONTYPE (Id INTEGER PRIMARY KEY, Type INTEGER, Name TEXT, MoveSpeed REAL, AssetPath TEXT);
INSERT INTO WEAPONTYPE VALUES
 (1, 1, 'Cannon', 30, 'Prefab/Weapon/Bullet'), (2, 2, 'Laser', 0, 'Prefab/Weapon/Laser'),
 (3, 3, 'Missile', 20, 'Prefab/Weapon/Missile'), (4, 1, 'Heavy Cannon', 40, 'Prefab/Weapon/Bullet'),
 (5, 3, 'Heavy Missile', 25, 'Prefab/Weapon/Missile');

CREATE TABLE PLANETYPE (Id INTEGER PRIMARY KEY, BallisticsId INTEGER, LaserId INTEGER, MissileId INTEGER,
 BallisticsMaxNum INTEGER, MissileMaxNum INTEGER);
INSERT INTO PLANETYPE VALUES (1, 1, 0, 3, 2, 2), (2, 1, 2, 3, 2, 2), (3, 4, 2, 5, 4, 2);
INSERT INTO PLANETYPE VALUES (4, 4, 2, 5, 4, 2), (5, 4, 2, 5, 4, 2), (6, 4, 2, 5, 4, 2), (7, 4, 2, 5, 4, 2),
 (8, 4, 2, 5, 4, 2), (9, 4, 2, 5, 4, 2), (10, 4, 2, 5, 4, 2);

CREATE TABLE PLAYERLEVEL (Id INTEGER PRIMARY KEY);
INSERT INTO PLAYERLEVEL VALUES (1), (2), (3);

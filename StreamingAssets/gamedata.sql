CREATE TABLE sg_item (id INTEGER PRIMARY KEY, name TEXT, intro TEXT, icon1 TEXT, icon2 TEXT, stars INTEGER, type INTEGER, category INTEGER, quality INTEGER, suit_id INTEGER, combineneeds INTEGER, combine_id INTEGER, sellcopper INTEGER, sellexp INTEGER, strength_fee_id INTEGER, consume_id INTEGER, abilitydata TEXT, levelup_id INTEGER, rewarddata TEXT);
CREATE TABLE sg_hero (id INTEGER PRIMARY KEY, name TEXT, intro TEXT, headpic TEXT, stars INTEGER, type INTEGER, gender INTEGER, quanjiangpic TEXT, quanjiangpic2 TEXT, zhanjiangpic TEXT, quality NUMERIC, color INTEGER, nation INTEGER, command NUMERIC, force NUMERIC, wisdom NUMERIC, attackbase NUMERIC, physicaldefensebase NUMERIC, physicaldefensegrow NUMERIC, magicaldefensebase NUMERIC, magicaldefensegrow NUMERIC, healthfactor1 NUMERIC, healthfactor2 NUMERIC, sellcopper INTEGER, sellexp INTEGER, talentstep TEXT, profit_ids TEXT, normal_skill_id INTEGER, angry_skill_id INTEGER, forwardstep TEXT);
CREATE TABLE sg_hero_forward (id INTEGER PRIMARY KEY, copper TEXT, items TEXT, card TEXT);
CREATE TABLE sg_skill (id INTEGER PRIMARY KEY, name TEXT, intro TEXT, type TEXT, action TEXT, selfposition TEXT, power TEXT, attackeffect TEXT, damageeffect TEXT, effectpoint TEXT, hitnum INTEGER, icon TEXT, ball TEXT, attackball TEXT, attacktype TEXT);
CREATE TABLE sg_talent (id INTEGER PRIMARY KEY, name TEXT, intro TEXT);
CREATE TABLE sg_profit (id INTEGER PRIMARY KEY, condition TEXT, name TEXT, intro TEXT);
CREATE TABLE sg_suit (id INTEGER PRIMARY KEY, name TEXT, item_ids TEXT, abilitydata2 TEXT, abilitydata3 TEXT, abilitydata4 TEXT);
CREATE TABLE sg_treasure (id INTEGER PRIMARY KEY, refine INTEGER, refinecopper TEXT, refineconsume TEXT, profitdata TEXT);
CREATE TABLE sg_levelup (id INTEGER PRIMARY KEY, lv1 INTEGER, lv2 INTEGER, lv3 INTEGER, lv4 INTEGER, lv5 INTEGER, lv6 INTEGER, lv7 INTEGER, lv8 INTEGER, lv9 INTEGER, lv10 INTEGER, lv11 INTEGER, lv12 INTEGER, lv13 INTEGER, lv14 INTEGER, lv15 INTEGER, lv16 INTEGER, lv17 INTEGER, lv18 INTEGER, lv19 INTEGER, lv20 INTEGER, lv21 INTEGER, lv22 INTEGER, lv23 INTEGER, lv24 INTEGER, lv25 INTEGER, lv26 INTEGER, lv27 INTEGER, lv28 INTEGER, lv29 INTEGER, lv30 INTEGER, lv31 INTEGER, lv32 INTEGER, lv33 INTEGER, lv34 INTEGER, lv35 INTEGER, lv36 INTEGER, lv37 INTEGER, lv38 INTEGER, lv39 INTEGER, lv40 INTEGER, lv41 INTEGER, lv42 INTEGER, lv43 INTEGER, lv44 INTEGER, lv45 INTEGER, lv46 INTEGER, lv47 INTEGER, lv48 INTEGER, lv49 INTEGER, lv50 INTEGER, lv51 INTEGER, lv52 INTEGER, lv53 INTEGER, lv54 INTEGER, lv55 INTEGER, lv56 INTEGER, lv57 INTEGER, lv58 INTEGER, lv59 INTEGER, lv60 INTEGER, lv61 INTEGER, lv62 INTEGER, lv63 INTEGER, lv64 INTEGER, lv65 INTEGER, lv66 INTEGER, lv67 INTEGER, lv68 INTEGER, lv69 INTEGER, lv70 INTEGER, lv71 INTEGER, lv72 INTEGER, lv73 INTEGER, lv74 INTEGER, lv75 INTEGER, lv76 INTEGER, lv77 INTEGER, lv78 INTEGER, lv79 INTEGER, lv80 INTEGER, lv81 INTEGER, lv82 INTEGER, lv83 INTEGER, lv84 INTEGER, lv85 INTEGER, lv86 INTEGER, lv87 INTEGER, lv88 INTEGER, lv89 INTEGER, lv90 INTEGER, lv91 INTEGER, lv92 INTEGER, lv93 INTEGER, lv94 INTEGER, lv95 INTEGER, lv96 INTEGER, lv97 INTEGER, lv98 INTEGER, lv99 INTEGER, lv100 INTEGER);
CREATE TABLE sg_star (id INTEGER PRIMARY KEY, levelup_id INTEGER, abilitystep TEXT, icon TEXT);
CREATE TABLE sg_star_ratio (id INTEGER PRIMARY KEY, lv1 INTEGER, lv2 INTEGER, lv3 INTEGER, lv4 INTEGER, lv5 INTEGER, lv6 INTEGER, lv7 INTEGER, lv8 INTEGER, lv9 INTEGER, lv10 INTEGER, lv11 INTEGER, lv12 INTEGER, lv13 INTEGER, lv14 INTEGER, lv15 INTEGER, lv16 INTEGER, lv17 INTEGER, lv18 INTEGER, lv19 INTEGER, lv20 INTEGER, lv21 INTEGER, lv22 INTEGER, lv23 INTEGER, lv24 INTEGER, lv25 INTEGER, lv26 INTEGER, lv27 INTEGER, lv28 INTEGER, lv29 INTEGER, lv30 INTEGER, lv31 INTEGER, lv32 INTEGER, lv33 INTEGER, lv34 INTEGER, lv35 INTEGER, lv36 INTEGER, lv37 INTEGER, lv38 INTEGER, lv39 INTEGER, lv40 INTEGER, lv41 INTEGER, lv42 INTEGER, lv43 INTEGER, lv44 INTEGER, lv45 INTEGER, lv46 INTEGER, lv47 INTEGER, lv48 INTEGER, lv49 INTEGER, lv50 INTEGER, lv51 INTEGER);
CREATE TABLE sg_star_achievement (id INTEGER PRIMARY KEY, needstarlevel INTEGER, name TEXT);
CREATE TABLE sg_pet (id INTEGER PRIMARY KEY, name TEXT, icon1 TEXT, icon2 TEXT, stars INTEGER, type INTEGER, maxskillnums INTEGER, maxskilllevel INTEGER, normalskill TEXT, levelup_id INTEGER);
CREATE TABLE sg_pet_skill (id INTEGER PRIMARY KEY, name TEXT, quality TEXT, icon TEXT, abilitydata TEXT);
CREATE TABLE sg_affix (A INTEGER PRIMARY KEY, B TEXT);
CREATE TABLE sg_aster (id INTEGER PRIMARY KEY, icon TEXT);
CREATE TABLE sg_show (A INTEGER PRIMARY KEY, B TEXT);
CREATE TABLE sg_createrolestring (id TEXT PRIMARY KEY, value TEXT);
CREATE TABLE sg_destiny (id INTEGER PRIMARY KEY, name TEXT, copper INTEGER, stars TEXT, abilitydata TEXT, prev_destiny_id INTEGER, next_destiny_id INTEGER);
CREATE TABLE sg_flying (id INTEGER PRIMARY KEY, name TEXT, quality INTEGER, info TEXT);
CREATE TABLE sg_minearea (id INTEGER PRIMARY KEY, name TEXT, quality INTEGER);
CREATE TABLE sg_huntsoul (id INTEGER PRIMARY KEY, name TEXT, intro TEXT, item_ids TEXT);
CREATE TABLE sg_copy (id INTEGER PRIMARY KEY, name TEXT);
CREATE TABLE sg_vip (id INTEGER PRIMARY KEY, golds INTEGER, towerbuymysteries INTEGER, intro TEXT);
CREATE TABLE sg_hero_view (id INTEGER PRIMARY KEY, drop_hero_ids TEXT);
CREATE TABLE sg_gametips (tips TEXT);
CREATE TABLE sg_dailyscore (id INTEGER PRIMARY KEY, dailyscorerewards TEXT);
CREATE TABLE sg_dailytask (id INTEGER PRIMARY KEY, name TEXT, icon TEXT, score INTEGER, intro TEXT, complete INTEGER);
CREATE TABLE sg_tower (id INTEGER PRIMARY KEY, name TEXT, icon TEXT, box INTEGER, copper INTEGER, herosoul INTEGER, passcondition TEXT, drop_item_ids TEXT);
CREATE TABLE sg_army (id INTEGER PRIMARY KEY, name TEXT, assistant TEXT);
CREATE TABLE sg_point (id INTEGER PRIMARY KEY, anotherimg TEXT, music TEXT, story_army_ids TEXT, name TEXT, physical INTEGER);
CREATE TABLE sg_story (id INTEGER PRIMARY KEY, story_id TEXT, head TEXT, name TEXT, content TEXT);
CREATE TABLE sg_buff (id INTEGER PRIMARY KEY, effect TEXT, type TEXT);
CREATE TABLE sg_switch (id INTEGER PRIMARY KEY, needlevel INTEGER, unlockneed TEXT, show INTEGER, name TEXT, intro TEXT, image TEXT);
CREATE TABLE sg_guide (id INTEGER PRIMARY KEY, mainid INTEGER, endtag INTEGER, msg TEXT, bgclick INTEGER, showbg INTEGER, centerpointX INTEGER, centerpointY INTEGER, holewidth INTEGER, holeheight INTEGER, holedir TEXT, npcdir TEXT, nextNodeShow INTEGER);
INSERT INTO sg_switch VALUES (1, 1, 'xx级开放', 0, '阵容', '布置上阵的精灵与装备', 'system_squads');
INSERT INTO sg_switch VALUES (2, 1, 'xx级开放', 0, '商城', '招募精灵，购买道具', 'system_shop');
INSERT INTO sg_switch VALUES (3, 1, 'xx级开放', 0, '装备强化', '消耗金币提升装备等级', 'system_equipstrength');
INSERT INTO sg_switch VALUES (4, 1, 'xx级开放', 0, '签到', '每天签到领取奖励', 'system_sign');
INSERT INTO sg_switch VALUES (5, 1, 'xx级开放', 0, '等级礼包', '等级达到要求即可领取礼包', 'system_levelgift');
INSERT INTO sg_switch VALUES (6, 5, 'xx级开放', 1, '宝物强化', '吞噬宝物提升宝物等级', 'system_treasurestrength');
INSERT INTO sg_switch VALUES (7, 8, 'xx级开放', 1, '每日任务', '完成每日任务领取积分奖励', 'system_dailyquest');
INSERT INTO sg_switch VALUES (8, 10, 'xx级开放', 1, '竞技场', '挑战其他玩家，赢取声望', 'system_arena');
INSERT INTO sg_switch VALUES (9, 12, 'xx级开放', 1, '精英副本', '挑战精英关卡，获得稀有材料', 'system_elitecopy');
INSERT INTO sg_switch VALUES (10, 14, 'xx级开放', 1, '活动副本', '每日限次的活动关卡', 'system_activitycopy');
INSERT INTO sg_switch VALUES (11, 16, 'xx级开放', 1, '夺宝', '抢夺宝物碎片，合成宝物', 'system_robtreasure');
INSERT INTO sg_switch VALUES (12, 18, 'xx级开放', 1, '试炼塔', '逐层挑战，赢取丰厚奖励', 'system_practicetower');
INSERT INTO sg_switch VALUES (13, 20, 'xx级开放', 1, '炼化', '炼化精灵与装备，返还材料', 'system_refine');
INSERT INTO sg_switch VALUES (14, 22, 'xx级开放', 1, '天命', '点亮天命，提升全体属性', 'system_destiny');
INSERT INTO sg_switch VALUES (15, 25, 'xx级开放', 1, '名将', '提升名将好感，获得属性加成', 'system_famousgeneral');
INSERT INTO sg_switch VALUES (16, 28, 'xx级开放', 1, '宠物', '培养宠物助战', 'system_pet');
INSERT INTO sg_switch VALUES (17, 30, 'xx级开放', 1, '资源矿', '占领矿点，获取资源', 'system_resources');
INSERT INTO sg_switch VALUES (18, 32, 'xx级开放', 1, '军团', '加入军团，与团友并肩作战', 'system_army');
INSERT INTO sg_switch VALUES (19, 35, 'xx级开放', 1, '争霸赛', '与全服玩家争夺荣誉', 'system_contest');
INSERT INTO sg_switch VALUES (20, 38, 'xx级开放', 1, '讨伐魔王', '与全服玩家一起讨伐魔王', 'system_bossfight');
INSERT INTO sg_switch VALUES (21, 40, 'xx级开放', 1, '占星', '占卜星座，获得奖励', 'system_astral');
INSERT INTO sg_switch VALUES (22, 45, 'xx级开放', 1, '猎魂', '猎取战魂，强化精灵', 'system_warsoul');
-- Tutorial guides (SceneConfig.checkGuide): a system's first row has mainid = its sg_switch id; the rows after it,
-- in consecutive ids, are its steps, each shown on the next checkNextNode, and endtag 2 ends the chain.
INSERT INTO sg_guide VALUES
 (1, 8, 0, '竞技场已开启，点击【玩法】', 0, 1, 160, 50, 110, 110, 'bottom', 'topRight', 1),
 (2, 0, 0, '点击【竞技场】', 0, 1, -200, 60, 160, 160, 'center', 'bottomRight', 1),
 (3, 0, 2, '挑战其他玩家，赢取声望', 1, 0, 0, 0, 0, 0, 'center', '', 1),
 (4, 9, 0, '精英副本已开启，点击【玩法】', 0, 1, 160, 50, 110, 110, 'bottom', 'topRight', 1),
 (5, 0, 0, '点击【精英副本】', 0, 1, 200, 60, 160, 160, 'center', 'bottomLeft', 1),
 (6, 0, 2, '挑战精英关卡，获得稀有材料', 1, 0, 0, 0, 0, 0, 'center', '', 1),
 (7, 11, 0, '夺宝已开启，点击【夺宝】', 0, 1, 0, 60, 160, 160, 'center', 'bottomRight', 1),
 (8, 0, 2, '抢夺宝物碎片，合成宝物', 1, 0, 0, 0, 0, 0, 'center', '', 1),
 (9, 13, 0, '炼化已开启，点击【炼化】', 0, 1, 300, 120, 110, 110, 'top', 'bottomLeft', 1),
 (10, 0, 2, '炼化精灵与装备，返还材料', 1, 0, 0, 0, 0, 0, 'center', '', 1),
 (11, 15, 0, '名将已开启，点击【名将】', 0, 1, -300, 120, 110, 110, 'top', 'bottomRight', 1),
 (12, 0, 2, '提升名将好感，获得属性加成', 1, 0, 0, 0, 0, 0, 'center', '', 1),
 (13, 17, 0, '资源矿已开启，点击【玩法】', 0, 1, 160, 50, 110, 110, 'bottom', 'topRight', 1),
 (14, 0, 0, '点击【资源矿】', 0, 1, 200, -120, 160, 160, 'center', 'topLeft', 1),
 (15, 0, 2, '占领矿点，获取资源', 1, 0, 0, 0, 0, 0, 'center', '', 1),
 (16, 18, 0, '军团已开启，点击【军团】', 0, 1, 100, 120, 110, 110, 'top', 'bottomRight', 1),
 (17, 0, 2, '加入军团，与团友并肩作战', 1, 0, 0, 0, 0, 0, 'center', '', 1);
INSERT INTO sg_createrolestring VALUES ('surname', '["李", "王", "张", "刘", "陈", "杨", "赵", "周", "吴", "孙"]');
INSERT INTO sg_createrolestring VALUES ('male_name', '["子轩", "浩然", "明远", "俊杰", "天宇", "文博", "志强", "一鸣"]');
INSERT INTO sg_createrolestring VALUES ('female_name', '["雨桐", "思琪", "梦瑶", "欣怡", "若曦", "婉清", "静怡", "晓雪"]');
INSERT INTO sg_gametips VALUES ('每天签到可以领取丰厚奖励');
INSERT INTO sg_gametips VALUES ('强化装备可以大幅提升战力');
INSERT INTO sg_gametips VALUES ('加入军团，与团友并肩作战');

-- Bag, equipment bag, strengthen/refine and atlas rows of the bag group (13-1 item_ids; treasures 501001/501002/502001 are the exp treasures BagData names).
INSERT INTO sg_item VALUES (101001, '青龙剑', '锋利的青龙长剑。', 'equip_101001', 'equip_101001_b', 3, 1, 1, 3, 0, 0, 0, 500, 50, 101, 0, '9|50|5', 0, '');
INSERT INTO sg_item VALUES (101002, '玄铁头盔', '玄铁套装之盔。', 'equip_101002', 'equip_101002_b', 4, 1, 2, 4, 1, 0, 0, 1000, 100, 101, 0, '1|300|30', 0, '');
INSERT INTO sg_item VALUES (101003, '锁子甲', '铁环相扣的护甲。', 'equip_101003', 'equip_101003_b', 2, 1, 3, 2, 0, 0, 0, 300, 30, 101, 0, '1|200|20', 0, '');
INSERT INTO sg_item VALUES (101004, '玄铁战靴', '玄铁套装之靴。', 'equip_101004', 'equip_101004_b', 4, 1, 4, 4, 1, 0, 0, 1000, 100, 101, 0, '1|150|15', 0, '');
INSERT INTO sg_item VALUES (101005, '玄铁铠甲', '玄铁套装之甲。', 'equip_101005', 'equip_101005_b', 4, 1, 3, 4, 1, 0, 0, 1000, 100, 101, 0, '1|400|40', 0, '');
INSERT INTO sg_item VALUES (101006, '玄铁战刀', '玄铁套装之刀。', 'equip_101006', 'equip_101006_b', 4, 1, 1, 4, 1, 0, 0, 1000, 100, 101, 0, '9|80|8', 0, '');
INSERT INTO sg_item VALUES (105001, '青龙剑碎片', '集齐10个可合成青龙剑。', 'equip_101001', 'equip_101001_b', 3, 5, 0, 3, 0, 10, 101001, 50, 0, 0, 0, '', 0, '');
INSERT INTO sg_item VALUES (105006, '玄铁战刀碎片', '集齐20个可合成玄铁战刀。', 'equip_101006', 'equip_101006_b', 4, 5, 0, 4, 0, 20, 101006, 100, 0, 0, 0, '', 0, '');
INSERT INTO sg_item VALUES (108001, '体力药水', '使用后恢复60点体力。', 'props_108001', 'props_108001_b', 3, 8, 0, 3, 0, 0, 0, 100, 0, 0, 0, '', 0, '1|5|60');
INSERT INTO sg_item VALUES (108002, '银币宝箱', '打开获得5000银币。', 'props_108002', 'props_108002_b', 3, 8, 0, 3, 0, 0, 0, 100, 0, 0, 0, '', 0, '1|0|5000');
INSERT INTO sg_item VALUES (108003, '更名卡', '可修改一次角色名。', 'props_108003', 'props_108003_b', 3, 8, 0, 3, 0, 0, 0, 0, 0, 0, 0, '', 0, '');
INSERT INTO sg_item VALUES (108004, '黄金宝箱', '需要黄金钥匙才能打开。', 'props_108004', 'props_108004_b', 4, 8, 0, 4, 0, 0, 0, 200, 0, 0, 108005, '', 0, '1|1|50');
INSERT INTO sg_item VALUES (108005, '黄金钥匙', '用于打开黄金宝箱。', 'props_108005', 'props_108005_b', 4, 10, 0, 4, 0, 0, 0, 200, 0, 0, 0, '', 0, '');
INSERT INTO sg_item VALUES (110001, '精炼石', '用于宝物精炼。', 'props_110001', 'props_110001_b', 3, 10, 0, 3, 0, 0, 0, 50, 0, 0, 0, '', 0, '');
INSERT INTO sg_item VALUES (60007, '洗练石', '用于装备洗练。', 'props_60007', 'props_60007_b', 3, 10, 0, 3, 0, 0, 0, 50, 0, 0, 0, '', 0, '');
INSERT INTO sg_item VALUES (511001, '太公兵法', '姜太公所著兵书。', 'treasure_511001', 'treasure_511001_b', 4, 11, 1, 4, 0, 0, 0, 2000, 300, 0, 0, '9|40|4', 111, '');
INSERT INTO sg_item VALUES (521001, '赤兔马', '日行千里的宝马。', 'treasure_521001', 'treasure_521001_b', 4, 11, 2, 4, 0, 0, 0, 2000, 300, 0, 0, '1|400|40', 111, '');
INSERT INTO sg_item VALUES (501001, '经验兵书', '吞噬后获得宝物经验。', 'treasure_501001', 'treasure_501001_b', 2, 11, 1, 2, 0, 0, 0, 500, 100, 0, 0, '9|5|1', 111, '');
INSERT INTO sg_item VALUES (501002, '高级经验兵书', '吞噬后获得大量宝物经验。', 'treasure_501002', 'treasure_501002_b', 3, 11, 1, 3, 0, 0, 0, 1000, 500, 0, 0, '9|10|1', 111, '');
INSERT INTO sg_item VALUES (502001, '经验战马', '吞噬后获得宝物经验。', 'treasure_502001', 'treasure_502001_b', 2, 11, 2, 2, 0, 0, 0, 500, 100, 0, 0, '1|50|5', 111, '');
INSERT INTO sg_treasure VALUES (511001, 1, '5000', '0|110001|1,1|110001|2,2|110001|3,3|110001|5,4|110001|8,5|110001|12,6|110001|16,7|110001|20,8|110001|25,9|110001|30,10|110001|40', '');
INSERT INTO sg_treasure VALUES (521001, 1, '5000', '0|110001|1,1|110001|2,2|110001|3,3|110001|5,4|110001|8,5|110001|12,6|110001|16,7|110001|20,8|110001|25,9|110001|30,10|110001|40', '');
INSERT INTO sg_treasure VALUES (501001, 0, '', '', '');
INSERT INTO sg_treasure VALUES (501002, 0, '', '', '');
INSERT INTO sg_treasure VALUES (502001, 0, '', '', '');
INSERT INTO sg_suit VALUES (1, '玄铁套装', '101006,101002,101005,101004', '1|200,9|20', '1|400,9|40', '1|800,9|80');
INSERT OR IGNORE INTO sg_affix VALUES (1, '生命');
INSERT OR IGNORE INTO sg_affix VALUES (9, '攻击');
-- Atlas (M_Atlas): rows 1-4 hero ids, 5-8 equipment by category (weapon, helmet, armour, boots), 9-10 treasures (兵书, 战马).
INSERT INTO sg_show VALUES (1, '10001,10002,10003,10004');
INSERT INTO sg_show VALUES (2, '10005,10006,10007,10008');
INSERT INTO sg_show VALUES (3, '');
INSERT INTO sg_show VALUES (4, '');
INSERT INTO sg_show VALUES (5, '101001,101006,170201,170203');
INSERT INTO sg_show VALUES (6, '101002');
INSERT INTO sg_show VALUES (7, '101003,101005,170202');
INSERT INTO sg_show VALUES (8, '101004');
INSERT INTO sg_show VALUES (9, '511001,501001,501002,170301');
INSERT INTO sg_show VALUES (10, '521001,502001');
-- Player exp per level (M_PeopleInfo/M_UserInfo read row 2), equipment strengthen copper (strength_fee_id 101), treasure exp (levelup_id 111).
INSERT INTO sg_levelup (id, lv1, lv2, lv3, lv4, lv5, lv6, lv7, lv8, lv9, lv10, lv11, lv12, lv13, lv14, lv15, lv16, lv17, lv18, lv19, lv20, lv21, lv22, lv23, lv24, lv25, lv26, lv27, lv28, lv29, lv30, lv31, lv32, lv33, lv34, lv35, lv36, lv37, lv38, lv39, lv40, lv41, lv42, lv43, lv44, lv45, lv46, lv47, lv48, lv49, lv50, lv51, lv52, lv53, lv54, lv55, lv56, lv57, lv58, lv59, lv60) VALUES (2, 20, 80, 180, 320, 500, 720, 980, 1280, 1620, 2000, 2420, 2880, 3380, 3920, 4500, 5120, 5780, 6480, 7220, 8000, 8820, 9680, 10580, 11520, 12500, 13520, 14580, 15680, 16820, 18000, 19220, 20480, 21780, 23120, 24500, 25920, 27380, 28880, 30420, 32000, 33620, 35280, 36980, 38720, 40500, 42320, 44180, 46080, 48020, 50000, 52020, 54080, 56180, 58320, 60500, 62720, 64980, 67280, 69620, 72000);
INSERT INTO sg_levelup (id, lv1, lv2, lv3, lv4, lv5, lv6, lv7, lv8, lv9, lv10, lv11, lv12, lv13, lv14, lv15, lv16, lv17, lv18, lv19, lv20, lv21, lv22, lv23, lv24, lv25, lv26, lv27, lv28, lv29, lv30, lv31, lv32, lv33, lv34, lv35, lv36, lv37, lv38, lv39, lv40, lv41, lv42, lv43, lv44, lv45, lv46, lv47, lv48, lv49, lv50, lv51, lv52, lv53, lv54, lv55, lv56, lv57, lv58, lv59, lv60) VALUES (101, 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400, 1500, 1600, 1700, 1800, 1900, 2000, 2100, 2200, 2300, 2400, 2500, 2600, 2700, 2800, 2900, 3000, 3100, 3200, 3300, 3400, 3500, 3600, 3700, 3800, 3900, 4000, 4100, 4200, 4300, 4400, 4500, 4600, 4700, 4800, 4900, 5000, 5100, 5200, 5300, 5400, 5500, 5600, 5700, 5800, 5900, 6000);
INSERT INTO sg_levelup (id, lv1, lv2, lv3, lv4, lv5, lv6, lv7, lv8, lv9, lv10, lv11, lv12, lv13, lv14, lv15, lv16, lv17, lv18, lv19, lv20, lv21, lv22, lv23, lv24, lv25, lv26, lv27, lv28, lv29, lv30) VALUES (111, 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400, 1500, 1600, 1700, 1800, 1900, 2000, 2100, 2200, 2300, 2400, 2500, 2600, 2700, 2800, 2900, 3000);

-- Heroes and squad (jobs 7-13): heroes of 18-1/18-20, their skills, talents, bonds, advance steps; items 17xxxx of 13-1.
INSERT INTO sg_hero VALUES (10001, '少年英雄', '初出茅庐的主角，潜力无穷。', 'head_10001', 5, 0, 1, 'q_10001', 'qb_10001', 'z_10001', 15, 5, 1, 8000, 8000, 8000, 320, 160, 12, 130, 10, 2200, 160, 0, 0, '1|10|17101,2|3|17102', '17202', 17001, 17002, '0|17301,1|17302,2|17303,3|17304,4|17305,5|17306,6|17307');
INSERT INTO sg_hero VALUES (10002, '关羽', '武圣，义薄云天。', 'head_10002', 5, 0, 1, 'q_10002', 'qb_10002', 'z_10002', 16, 5, 1, 9000, 9600, 7500, 340, 170, 13, 120, 9, 2400, 170, 20000, 2000, '1|10|17101,2|3|17102', '17201,17203', 17001, 17002, '0|17301,1|17302,2|17303,3|17304,4|17305,5|17306,6|17307');
INSERT INTO sg_hero VALUES (10003, '张飞', '燕人张翼德，勇冠三军。', 'head_10003', 4, 0, 1, 'q_10003', 'qb_10003', 'z_10003', 13, 4, 1, 7000, 9200, 5000, 300, 150, 11, 100, 8, 2100, 150, 8000, 800, '1|10|17101', '17204', 17001, 17002, '0|17301,1|17302,2|17303,3|17304,4|17305,5|17306,6|17307');
INSERT INTO sg_hero VALUES (10004, '赵云', '常山赵子龙，一身是胆。', 'head_10004', 4, 0, 1, 'q_10004', 'qb_10004', 'z_10004', 14, 4, 1, 8500, 9000, 7000, 310, 155, 12, 115, 9, 2150, 155, 8000, 800, '1|10|17101,2|3|17102', '17203', 17001, 17002, '0|17301,1|17302,2|17303,3|17304,4|17305,5|17306,6|17307');
INSERT INTO sg_hero VALUES (10005, '步兵', '军中步卒。', 'head_10005', 2, 0, 1, 'q_10005', 'qb_10005', 'z_10005', 8, 2, 2, 4000, 5000, 3000, 150, 80, 6, 60, 5, 1200, 80, 1000, 100, '', '', 17001, 17002, '0|17301,1|17302,2|17303,3|17304,4|17305,5|17306,6|17307');
INSERT INTO sg_hero VALUES (10006, '弓兵', '擅长远射的兵士。', 'head_10006', 3, 0, 2, 'q_10006', 'qb_10006', 'z_10006', 10, 3, 3, 4500, 5500, 4000, 180, 90, 7, 70, 6, 1400, 90, 3000, 300, '', '', 17001, 17002, '0|17301,1|17302,2|17303,3|17304,4|17305,5|17306,6|17307');
INSERT INTO sg_hero VALUES (10007, '诸葛亮', '卧龙先生，神机妙算。', 'head_10007', 5, 0, 1, 'q_10007', 'qb_10007', 'z_10007', 16, 5, 1, 9500, 5000, 10000, 330, 140, 11, 160, 13, 2000, 140, 20000, 2000, '1|10|17101', '17204', 17001, 17002, '0|17301,1|17302,2|17303,3|17304,4|17305,5|17306,6|17307');
INSERT INTO sg_hero VALUES (10008, '黄忠', '老当益壮，百步穿杨。', 'head_10008', 4, 0, 1, 'q_10008', 'qb_10008', 'z_10008', 13, 4, 1, 7500, 8800, 6000, 305, 150, 11, 105, 8, 2050, 150, 8000, 800, '1|10|17101', '17201', 17001, 17002, '0|17301,1|17302,2|17303,3|17304,4|17305,5|17306,6|17307');
INSERT INTO sg_skill VALUES (17001, '横扫', '对单体敌人造成100%攻击伤害。', '1', 'a1', '1', '', 'fx_attack1', 'fx_hit1', '2', 1, 'skill_17001', '0', '', '1');
INSERT INTO sg_skill VALUES (17002, '雷霆一击', '对前排敌人造成180%攻击伤害。', '2', 'a2', '1', '', 'fx_attack2', 'fx_hit2', '2', 2, 'skill_17002', '0', '', '1');
INSERT INTO sg_talent VALUES (17101, '勇猛', '攻击提升5%。');
INSERT INTO sg_talent VALUES (17102, '坚韧', '生命提升8%。');
INSERT INTO sg_profit VALUES (17201, '1|10003', '桃园结义', '与张飞同时上阵，生命+15%');
INSERT INTO sg_profit VALUES (17202, '2|170201', '神兵利器', '装备青铜剑，攻击+10%');
INSERT INTO sg_profit VALUES (17203, '1|10008', '五虎上将', '与黄忠同时上阵，攻击+8%');
INSERT INTO sg_profit VALUES (17204, '1|10002', '义结金兰', '与关羽同时上阵，攻击+10%');
INSERT INTO sg_hero_forward VALUES (17301, '5000', '170001|2', '10005|1');
INSERT INTO sg_hero_forward VALUES (17302, '10000', '170001|4', '10005|1');
INSERT INTO sg_hero_forward VALUES (17303, '15000', '170001|6', '10005|1');
INSERT INTO sg_hero_forward VALUES (17304, '20000', '170001|8', '');
INSERT INTO sg_hero_forward VALUES (17305, '25000', '170001|10', '');
INSERT INTO sg_hero_forward VALUES (17306, '30000', '170001|12', '');
INSERT INTO sg_hero_forward VALUES (17307, '35000', '170001|14', '');
INSERT INTO sg_item VALUES (170001, '进阶丹', '精灵进阶所需的材料。', 'props_170001', 'props_170001_b', 3, 3, 0, 3, 0, 0, 0, 100, 10, 0, 0, '', 0, '');
INSERT INTO sg_item VALUES (170101, '诸葛亮魂魄', '集齐30个可合成诸葛亮。', 'soul_10007', 'soul_10007_b', 5, 7, 0, 5, 0, 30, 10007, 0, 0, 0, 0, '', 0, '');
INSERT INTO sg_item VALUES (170102, '赵云魂魄', '集齐20个可合成赵云。', 'soul_10004', 'soul_10004_b', 4, 7, 0, 4, 0, 20, 10004, 0, 0, 0, 0, '', 0, '');
INSERT INTO sg_item VALUES (170201, '青铜剑', '普通的青铜长剑。', 'equip_170201', 'equip_170201_b', 3, 1, 1, 3, 0, 0, 0, 500, 50, 1701, 0, '9|50|10', 0, '');
INSERT INTO sg_item VALUES (170202, '皮甲', '结实的皮制护甲。', 'equip_170202', 'equip_170202_b', 3, 1, 3, 3, 0, 0, 0, 500, 50, 1701, 0, '1|200|30', 0, '');
INSERT INTO sg_item VALUES (170203, '铁剑', '锋利的铁剑。', 'equip_170203', 'equip_170203_b', 2, 1, 1, 2, 0, 0, 0, 300, 30, 1701, 0, '9|30|6', 0, '');
INSERT INTO sg_item VALUES (170301, '孙子兵法', '兵家经典。', 'treasure_170301', 'treasure_170301_b', 3, 11, 1, 3, 0, 0, 0, 800, 100, 1701, 0, '9|20|5', 111, '');
INSERT INTO sg_treasure VALUES (170301, 0, '', '', '');
INSERT INTO sg_levelup (id, lv1,lv2,lv3,lv4,lv5,lv6,lv7,lv8,lv9,lv10,lv11,lv12,lv13,lv14,lv15,lv16,lv17,lv18,lv19,lv20,lv21,lv22,lv23,lv24,lv25,lv26,lv27,lv28,lv29,lv30,lv31,lv32,lv33,lv34,lv35,lv36,lv37,lv38,lv39,lv40,lv41,lv42,lv43,lv44,lv45,lv46,lv47,lv48,lv49,lv50,lv51,lv52,lv53,lv54,lv55,lv56,lv57,lv58,lv59,lv60,lv61,lv62,lv63,lv64,lv65,lv66,lv67,lv68,lv69,lv70,lv71,lv72,lv73,lv74,lv75,lv76,lv77,lv78,lv79,lv80,lv81,lv82,lv83,lv84,lv85,lv86,lv87,lv88,lv89,lv90,lv91,lv92,lv93,lv94,lv95,lv96,lv97,lv98,lv99,lv100) VALUES (1701, 20,40,60,80,100,120,140,160,180,200,220,240,260,280,300,320,340,360,380,400,420,440,460,480,500,520,540,560,580,600,620,640,660,680,700,720,740,760,780,800,820,840,860,880,900,920,940,960,980,1000,1020,1040,1060,1080,1100,1120,1140,1160,1180,1200,1220,1240,1260,1280,1300,1320,1340,1360,1380,1400,1420,1440,1460,1480,1500,1520,1540,1560,1580,1600,1620,1640,1660,1680,1700,1720,1740,1760,1780,1800,1820,1840,1860,1880,1900,1920,1940,1960,1980,2000);
INSERT OR IGNORE INTO sg_affix VALUES (1, '生命');
INSERT OR IGNORE INTO sg_affix VALUES (9, '攻击');

-- Growth systems (jobs 19-26): fight souls, destiny, astrology, famous generals, pets, refine.
-- Ids: badges 2413xx, pet foods/pieces 2604xx/2605xx, favour goods 1909xx, famous generals (sg_hero/sg_star) 19000x,
-- sg_levelup 2401 (badges) 1901 (favour) 2601 (pets), sg_star_ratio 1901, sg_pet 1-6, sg_pet_skill 1-8.
INSERT OR IGNORE INTO sg_affix VALUES (1, '生命');
INSERT OR IGNORE INTO sg_affix VALUES (4, '物防');
INSERT OR IGNORE INTO sg_affix VALUES (5, '法防');
INSERT OR IGNORE INTO sg_affix VALUES (6, '统帅');
INSERT OR IGNORE INTO sg_affix VALUES (7, '武力');
INSERT OR IGNORE INTO sg_affix VALUES (8, '智力');
INSERT OR IGNORE INTO sg_affix VALUES (9, '攻击');
INSERT INTO sg_item (id, name, intro, icon1, icon2, stars, type, category, quality, sellcopper, sellexp, combineneeds, combine_id, abilitydata, levelup_id) VALUES
 (241301, '攻击徽章', '攻击型', 'soul_gongji', 'soul_gongji', 3, 13, 1, 6, 500, 100, 0, 0, '9|20|5', 2401),
 (241302, '生命徽章', '生命型', 'soul_shengming', 'soul_shengming', 3, 13, 2, 6, 500, 100, 0, 0, '1|200|40', 2401),
 (241303, '物防徽章', '物防型', 'soul_wufang', 'soul_wufang', 4, 13, 3, 8, 1000, 200, 0, 0, '4|30|6', 2401),
 (241304, '法防徽章', '法防型', 'soul_fafang', 'soul_fafang', 4, 13, 4, 8, 1000, 200, 0, 0, '5|30|6', 2401),
 (241305, '武力徽章', '武力型', 'soul_wuli', 'soul_wuli', 5, 13, 5, 10, 2000, 500, 0, 0, '7|300|60', 2401),
 (241306, '经验徽章', '经验型', 'soul_jingyan', 'soul_jingyan', 2, 13, 0, 4, 300, 300, 0, 0, '', 2401),
 (241307, '大经验徽章', '经验型', 'soul_jingyan2', 'soul_jingyan2', 4, 13, 0, 8, 1000, 1000, 0, 0, '', 2401),
 (60011, '神龙令', '召唤神龙时使用', 'shenlongling', 'shenlongling', 4, 3, 0, 8, 0, 0, 0, 0, '', 0),
 (260401, '宠物饼干', '喂养宠物，增加宠物经验', 'pet_food_1', 'pet_food_1', 2, 4, 0, 4, 0, 100, 0, 0, '', 0),
 (260402, '宠物大餐', '喂养宠物，大量增加宠物经验', 'pet_food_2', 'pet_food_2', 4, 4, 0, 8, 0, 500, 0, 0, '', 0),
 (260501, '火焰狐碎片', '集齐后可合成火焰狐', 'pet_1', 'pet_1', 3, 5, 1, 6, 0, 0, 10, 1, '', 0),
 (260502, '雷霆狼碎片', '集齐后可合成雷霆狼', 'pet_3', 'pet_3', 4, 5, 1, 8, 0, 0, 20, 3, '', 0),
 (190901, '美酒', '赠送名将，增加好感', 'favor_1', 'favor_1', 3, 9, 0, 6, 0, 20, 0, 0, '', 0),
 (190902, '兵书', '赠送名将，大量增加好感', 'favor_2', 'favor_2', 4, 9, 0, 8, 0, 60, 0, 0, '', 0);
INSERT INTO sg_huntsoul VALUES
 (1, '陈旧宝盒', '可开出普通的战魂与经验徽章', '241301,241302,241306'),
 (2, '崭新宝盒', '可开出精良的战魂', '241301,241302,241303,241306'),
 (3, '荣耀宝盒', '可开出稀有的战魂', '241302,241303,241304,241307'),
 (4, '辉煌宝盒', '可开出史诗的战魂', '241303,241304,241305,241307'),
 (5, '逆天宝盒', '必出史诗战魂', '241304,241305,241307');
INSERT INTO sg_levelup (id, lv1, lv2, lv3, lv4, lv5, lv6, lv7, lv8, lv9, lv10, lv11, lv12, lv13, lv14, lv15, lv16, lv17, lv18, lv19, lv20) VALUES
 (2401, 100, 150, 200, 280, 360, 450, 550, 660, 780, 900, 1050, 1200, 1400, 1600, 1800, 2000, 2300, 2600, 2900, 3200),
 (1901, 50, 80, 120, 160, 200, 260, 320, 400, 480, 560, 650, 750, 850, 950, 1100, 1250, 1400, 1600, 1800, 2000),
 (2601, 100, 160, 230, 310, 400, 500, 620, 750, 900, 1050, 1200, 1400, 1600, 1800, 2100, 2400, 2700, 3000, 3400, 3800);
INSERT INTO sg_star_ratio (id, lv1, lv2, lv3, lv4, lv5, lv6, lv7, lv8, lv9, lv10, lv11, lv12) VALUES
 (1901, 100, 150, 200, 250, 300, 350, 400, 450, 500, 600, 700, 800);
INSERT INTO sg_destiny VALUES
 (1, '天枢', 5000, '20', '9|50', 0, 2),
 (2, '天璇', 10000, '30', '1|600,4|20', 1, 3),
 (3, '天玑', 15000, '40', '6|300', 2, 4),
 (4, '天权', 20000, '50', '9|80', 3, 5),
 (5, '玉衡', 25000, '60', '5|30,7|300', 4, 0);
INSERT INTO sg_aster VALUES (1, 'aster_1'), (2, 'aster_2'), (3, 'aster_3'), (4, 'aster_4'), (5, 'aster_5'), (6, 'aster_6'), (7, 'aster_7'), (8, 'aster_8');
INSERT INTO sg_hero (id, name, intro, headpic, stars, type, gender, quality, color, nation, normal_skill_id, angry_skill_id) VALUES
 (190001, '关羽', '义薄云天的名将', 'head_guanyu', 5, 0, 1, 18, 5, 1, 17001, 17002),
 (190002, '张飞', '勇猛无双的名将', 'head_zhangfei', 4, 0, 1, 15, 4, 1, 17001, 17002),
 (190003, '赵云', '一身是胆的名将', 'head_zhaoyun', 5, 0, 1, 18, 5, 1, 17001, 17002);
INSERT INTO sg_star VALUES
 (190001, 1901, '01|1|50,02|1|30,03|1|30,04|1|100,01|1|80,02|1|50,03|1|50,04|1|200,01|1|120,02|1|80', 'guanyu'),
 (190002, 1901, '04|1|100,01|1|50,02|1|30,03|1|30,04|1|200,01|1|80,02|1|50,03|1|50,04|1|300,01|1|120', 'zhangfei'),
 (190003, 1901, '01|1|60,03|1|30,02|1|30,04|1|120,01|1|90,03|1|50,02|1|50,04|1|220,01|1|130,03|1|80', 'zhaoyun');
INSERT INTO sg_star_achievement VALUES (1, 5, '初识名将'), (2, 10, '义结金兰'), (3, 20, '名将之友'), (4, 40, '天下归心');
INSERT INTO sg_pet VALUES
 (1, '火焰狐', 'huoyanhu', 'pet_1', 3, 5, 4, 5, '1,2,3,4', 2601),
 (2, '冰霜狐', 'bingshuanghu', 'pet_2', 3, 5, 4, 5, '1,2,5,6', 2601),
 (3, '雷霆狼', 'leitinglang', 'pet_3', 4, 5, 5, 6, '3,4,5,6,7', 2601),
 (4, '疾风狼', 'jifenglang', 'pet_4', 4, 5, 5, 6, '2,3,6,7,8', 2601),
 (5, '炎龙', 'yanlong', 'pet_5', 5, 5, 6, 8, '4,5,6,7,8', 2601),
 (6, '玄武', 'xuanwu', 'pet_6', 5, 5, 6, 8, '1,3,6,7,8', 2601);
INSERT INTO sg_pet_skill VALUES
 (1, '强攻', '2', 'petskill_1', '9|30'),
 (2, '坚韧', '2', 'petskill_2', '1|300'),
 (3, '铁壁', '3', 'petskill_3', '4|40,5|40'),
 (4, '破甲', '3', 'petskill_4', '9|60'),
 (5, '狂暴', '4', 'petskill_5', '9|100,7|200'),
 (6, '庇护', '4', 'petskill_6', '1|800'),
 (7, '龙威', '5', 'petskill_7', '9|200,1|1000'),
 (8, '神佑', '5', 'petskill_8', '4|100,5|100');

-- PvE (jobs 27-31): copies, points, trial tower, VIP, mystery armies, items.
-- sg_point gains the point name and stamina cost read by the copy screens (M_Duplicate, M_ElitePoint).

-- Chapters 1-2 (normal points 1001-1003, 2001-2002; elite points 5001-5003), activity copies
-- 300001 (money tree) and 300002, whose point has the copy's id.
INSERT INTO sg_copy (id, name) VALUES (1, '第一章 初入江湖');
INSERT INTO sg_copy (id, name) VALUES (2, '第二章 风起云涌');
INSERT INTO sg_copy (id, name) VALUES (300001, '摇钱树');
INSERT INTO sg_copy (id, name) VALUES (300002, '经验试炼');

INSERT INTO sg_point (id, anotherimg, music, story_army_ids, name, physical) VALUES (1001, 'aa_02.png', 'bgm_battle.mp3', '1001', '村口伏兵', 6);
INSERT INTO sg_point (id, anotherimg, music, story_army_ids, name, physical) VALUES (1002, 'aa_02.png', 'bgm_battle.mp3', '', '山道劫匪', 6);
INSERT INTO sg_point (id, anotherimg, music, story_army_ids, name, physical) VALUES (1003, 'aa_03.png', 'bgm_battle_boss.mp3', '', '匪寨头领', 6);
INSERT INTO sg_point (id, anotherimg, music, story_army_ids, name, physical) VALUES (2001, 'aa_04.png', 'bgm_battle.mp3', '', '河畔渡口', 6);
INSERT INTO sg_point (id, anotherimg, music, story_army_ids, name, physical) VALUES (2002, 'aa_04.png', 'bgm_battle_boss.mp3', '', '关隘守将', 6);
INSERT INTO sg_point (id, anotherimg, music, story_army_ids, name, physical) VALUES (5001, 'aa_05.png', 'bgm_battle_boss.mp3', '', '精英·伏兵统领', 12);
INSERT INTO sg_point (id, anotherimg, music, story_army_ids, name, physical) VALUES (5002, 'aa_05.png', 'bgm_battle_boss.mp3', '', '精英·匪寨大王', 12);
INSERT INTO sg_point (id, anotherimg, music, story_army_ids, name, physical) VALUES (5003, 'aa_06.png', 'bgm_battle_boss.mp3', '', '精英·关隘猛将', 12);
INSERT INTO sg_point (id, anotherimg, music, story_army_ids, name, physical) VALUES (300001, 'aa_06.png', 'bgm_battle_boss.mp3', '', '摇钱树', 10);
INSERT INTO sg_point (id, anotherimg, music, story_army_ids, name, physical) VALUES (300002, 'aa_06.png', 'bgm_battle_boss.mp3', '', '经验试炼', 10);

-- Trial tower floors 1-15; every fifth floor is a box floor with drops ("type|id|count").
INSERT INTO sg_tower VALUES (1, '山贼', 'tower_icon_1', 0, 1000, 10, '', '');
INSERT INTO sg_tower VALUES (2, '流寇', 'tower_icon_2', 0, 1100, 10, '1|10', '');
INSERT INTO sg_tower VALUES (3, '蛮兵', 'tower_icon_3', 0, 1200, 12, '', '');
INSERT INTO sg_tower VALUES (4, '弓手', 'tower_icon_4', 0, 1300, 12, '4|2', '');
INSERT INTO sg_tower VALUES (5, '守塔将军', 'tower_icon_5', 1, 2000, 20, '2|8050', '3|41001|1,1|0|5000');
INSERT INTO sg_tower VALUES (6, '骑兵', 'tower_icon_1', 0, 1500, 14, '', '');
INSERT INTO sg_tower VALUES (7, '枪兵', 'tower_icon_2', 0, 1600, 14, '1|8', '');
INSERT INTO sg_tower VALUES (8, '术士', 'tower_icon_3', 0, 1700, 16, '', '');
INSERT INTO sg_tower VALUES (9, '刀盾手', 'tower_icon_4', 0, 1800, 16, '4|1', '');
INSERT INTO sg_tower VALUES (10, '塔中魔将', 'tower_icon_5', 1, 3000, 30, '2|8050', '3|41001|2,3|41002|1,1|3|100');
INSERT INTO sg_tower VALUES (11, '铁卫', 'tower_icon_1', 0, 2000, 18, '', '');
INSERT INTO sg_tower VALUES (12, '狂战士', 'tower_icon_2', 0, 2100, 18, '1|8', '');
INSERT INTO sg_tower VALUES (13, '毒师', 'tower_icon_3', 0, 2200, 20, '', '');
INSERT INTO sg_tower VALUES (14, '禁军', 'tower_icon_4', 0, 2300, 20, '4|1', '');
INSERT INTO sg_tower VALUES (15, '塔顶霸主', 'tower_icon_5', 1, 5000, 50, '2|9000', '3|41002|2,1|0|20000,1|3|200');

-- Mystery-floor armies (usertower.mysterydata[i][0]).
INSERT INTO sg_army (id, name, assistant) VALUES (9001, '神秘守卫', '0');
INSERT INTO sg_army (id, name, assistant) VALUES (9002, '神秘术士', '0');
INSERT INTO sg_army (id, name, assistant) VALUES (9003, '神秘统领', '0');

-- VIP levels 0-5: diamonds recharged to reach the level, mystery floors buyable per day.
INSERT INTO sg_vip VALUES (0, 0, 0, '普通玩家');
INSERT INTO sg_vip VALUES (1, 100, 1, '每日可购买1次神秘层');
INSERT INTO sg_vip VALUES (2, 500, 1, '每日可购买1次神秘层，可购买2次精英副本次数');
INSERT INTO sg_vip VALUES (3, 1000, 2, '每日可购买2次神秘层，可购买3次精英副本次数');
INSERT INTO sg_vip VALUES (4, 2000, 2, '每日可购买2次神秘层，可购买4次精英副本次数');
INSERT INTO sg_vip VALUES (5, 5000, 3, '每日可购买3次神秘层，可自动攻击魔神');

-- Stamina / endurance potions (M_NotEnoughTips items 10032 / 10042) and the tower drops.
INSERT INTO sg_item (id, name, intro, icon1, icon2, stars, type, category, quality, suit_id, combineneeds, combine_id, sellcopper, sellexp, strength_fee_id, consume_id, abilitydata, levelup_id, rewarddata) VALUES (10032, '体力药剂', '使用后恢复60点体力', 'props_tili', 'props_tili', 3, 4, 0, 3, 0, 0, 0, 100, 0, 0, 0, '', 0, '1|5|60');
INSERT INTO sg_item (id, name, intro, icon1, icon2, stars, type, category, quality, suit_id, combineneeds, combine_id, sellcopper, sellexp, strength_fee_id, consume_id, abilitydata, levelup_id, rewarddata) VALUES (10042, '耐力药剂', '使用后恢复10点耐力', 'props_naili', 'props_naili', 3, 4, 0, 3, 0, 0, 0, 100, 0, 0, 0, '', 0, '1|6|10');
INSERT INTO sg_item (id, name, intro, icon1, icon2, stars, type, category, quality, suit_id, combineneeds, combine_id, sellcopper, sellexp, strength_fee_id, consume_id, abilitydata, levelup_id, rewarddata) VALUES (41001, '试炼石', '试炼塔中获得的强化材料', 'props_shilianshi', 'props_shilianshi', 3, 3, 2, 3, 0, 0, 0, 200, 0, 0, 0, '', 0, '');
INSERT INTO sg_item (id, name, intro, icon1, icon2, stars, type, category, quality, suit_id, combineneeds, combine_id, sellcopper, sellexp, strength_fee_id, consume_id, abilitydata, levelup_id, rewarddata) VALUES (41002, '霸主宝箱', '打开可获得大量银币', 'props_baoxiang', 'props_baoxiang', 4, 4, 0, 4, 0, 0, 0, 500, 0, 0, 0, '', 0, '1|0|20000');

-- Battle engine: the story lines of the fights (BattleStoryDecode), the first fight's story army, and the
-- skills and buff of the fight replies 17-2 and 39-5 (cards are heroes 10001-10006 of heroes.sql).

INSERT INTO sg_army (id, name, assistant) VALUES (1001, '村口伏兵', '0');

-- Stories "<point>_<round>_start", "_<fight round>" and "_win"; $name$ is the player's name.
INSERT INTO sg_story VALUES (1, '1001_1_start', 'head_10005', '伏兵', '此路是我开，留下买路财！');
INSERT INTO sg_story VALUES (2, '1001_1_1', 'head_10006', '弓兵', '这小子有两下子，大家小心！');
INSERT INTO sg_story VALUES (3, '1001_1_win', 'head_10001', '$name$', '区区毛贼，也敢拦路？');

-- A normal attack and a rage skill (type 2: cut-in for 5-star heroes, camera shock, 3 hits).
INSERT INTO sg_skill VALUES (90001, '普通攻击', '对单体敌人造成100%攻击伤害。', '1', 'a1', '1', '', '', 'heffect_1', '2', 1, 'skill_90001', '0', '', '1');
INSERT INTO sg_skill VALUES (90002, '烈焰斩', '怒气技，对敌人造成250%攻击伤害。', '2', 'a3', '1', 'meffect_2', 'aeffect_2', 'heffect_2', '3', 3, 'skill_90002', '0', '', '1');
INSERT INTO sg_buff VALUES (90001, '1|50|中毒', '56');

-- PvP (jobs 32-38): arena, contest, treasure snatch, flying-dragon mine, championship, leaderboards.
-- Ids: heroes 28001-28006 (rivals' lineups, ranking heads, mine guards), items 27001-27999
-- (treasures, their pieces, the truce card) and 28101-28103 (arena exchange), dragons 50001-50008.

-- Heroes of the rivals' lineups (arena herolist, contest hero_ids, raid hero_ids, journal and guard heads).
INSERT INTO sg_hero (id, name, intro, headpic, stars, type, gender, quanjiangpic, quanjiangpic2, zhanjiangpic, quality, color, nation, command, force, wisdom, attackbase, physicaldefensebase, physicaldefensegrow, magicaldefensebase, magicaldefensegrow, healthfactor1, healthfactor2, sellcopper, sellexp, talentstep, profit_ids, normal_skill_id, angry_skill_id, forwardstep) VALUES
 (28001, '关羽', '美髯公，义薄云天', 'head_guanyu', 5, 4, 0, 'qj_guanyu', 'qj2_guanyu', 'zj_guanyu', 5, 5, 1, 88, 97, 75, 125, 62, 6, 52, 5, 1.2, 0.12, 5000, 1500, '', '', 0, 0, ''),
 (28002, '吕布', '人中吕布，马中赤兔', 'head_lvbu', 5, 4, 0, 'qj_lvbu', 'qj2_lvbu', 'zj_lvbu', 5, 5, 4, 70, 100, 30, 130, 60, 6, 40, 4, 1.3, 0.13, 5000, 1500, '', '', 0, 0, ''),
 (28003, '周瑜', '江东美周郎', 'head_zhouyu', 4, 4, 0, 'qj_zhouyu', 'qj2_zhouyu', 'zj_zhouyu', 4, 4, 3, 85, 60, 95, 105, 48, 5, 72, 7, 1.1, 0.11, 3000, 800, '', '', 0, 0, ''),
 (28004, '孙尚香', '弓腰姬', 'head_sunshangxiang', 4, 4, 1, 'qj_sunshangxiang', 'qj2_sunshangxiang', 'zj_sunshangxiang', 4, 4, 3, 72, 85, 65, 112, 52, 5, 50, 5, 1.2, 0.12, 3000, 800, '', '', 0, 0, ''),
 (28005, '典韦', '古之恶来', 'head_dianwei', 3, 4, 0, 'qj_dianwei', 'qj2_dianwei', 'zj_dianwei', 3, 3, 2, 60, 92, 35, 116, 66, 6, 38, 4, 1.3, 0.13, 1500, 400, '', '', 0, 0, ''),
 (28006, '大乔', '江东双璧', 'head_daqiao', 3, 4, 1, 'qj_daqiao', 'qj2_daqiao', 'zj_daqiao', 3, 3, 3, 68, 45, 88, 100, 45, 4, 70, 7, 1.0, 0.10, 1500, 400, '', '', 0, 0, '');

-- Treasures (type 11; category 1 attack, 2 defence) and their pieces (type 12, combine_id = treasure,
-- one of each needed); the truce card (type 3) used by the treasure truce popup.
INSERT INTO sg_item (id, name, intro, icon1, icon2, stars, type, category, quality, suit_id, combineneeds, combine_id, sellcopper, sellexp, strength_fee_id, consume_id, abilitydata, levelup_id, rewarddata) VALUES
 (27001, '青龙偃月刀', '攻击宝物，提升攻击', 'treasure_qinglong', 'treasure_qinglong_big', 3, 11, 1, 3, 0, 0, 0, 2000, 200, 0, 0, '', 0, ''),
 (27002, '方天画戟', '攻击宝物，大幅提升攻击', 'treasure_fangtian', 'treasure_fangtian_big', 4, 11, 1, 4, 0, 0, 0, 5000, 500, 0, 0, '', 0, ''),
 (27011, '玄武盾', '防御宝物，提升防御', 'treasure_xuanwu', 'treasure_xuanwu_big', 3, 11, 2, 3, 0, 0, 0, 2000, 200, 0, 0, '', 0, ''),
 (27101, '青龙偃月刀碎片一', '集齐全部碎片可合成青龙偃月刀', 'piece_qinglong_1', 'piece_qinglong_1', 3, 12, 0, 3, 0, 1, 27001, 100, 0, 0, 0, '', 0, ''),
 (27102, '青龙偃月刀碎片二', '集齐全部碎片可合成青龙偃月刀', 'piece_qinglong_2', 'piece_qinglong_2', 3, 12, 0, 3, 0, 1, 27001, 100, 0, 0, 0, '', 0, ''),
 (27103, '青龙偃月刀碎片三', '集齐全部碎片可合成青龙偃月刀', 'piece_qinglong_3', 'piece_qinglong_3', 3, 12, 0, 3, 0, 1, 27001, 100, 0, 0, 0, '', 0, ''),
 (27111, '方天画戟碎片一', '集齐全部碎片可合成方天画戟', 'piece_fangtian_1', 'piece_fangtian_1', 4, 12, 0, 4, 0, 1, 27002, 200, 0, 0, 0, '', 0, ''),
 (27112, '方天画戟碎片二', '集齐全部碎片可合成方天画戟', 'piece_fangtian_2', 'piece_fangtian_2', 4, 12, 0, 4, 0, 1, 27002, 200, 0, 0, 0, '', 0, ''),
 (27113, '方天画戟碎片三', '集齐全部碎片可合成方天画戟', 'piece_fangtian_3', 'piece_fangtian_3', 4, 12, 0, 4, 0, 1, 27002, 200, 0, 0, 0, '', 0, ''),
 (27114, '方天画戟碎片四', '集齐全部碎片可合成方天画戟', 'piece_fangtian_4', 'piece_fangtian_4', 4, 12, 0, 4, 0, 1, 27002, 200, 0, 0, 0, '', 0, ''),
 (27121, '玄武盾碎片一', '集齐全部碎片可合成玄武盾', 'piece_xuanwu_1', 'piece_xuanwu_1', 3, 12, 0, 3, 0, 1, 27011, 100, 0, 0, 0, '', 0, ''),
 (27122, '玄武盾碎片二', '集齐全部碎片可合成玄武盾', 'piece_xuanwu_2', 'piece_xuanwu_2', 3, 12, 0, 3, 0, 1, 27011, 100, 0, 0, 0, '', 0, ''),
 (27901, '免战牌', '使用后一段时间内不会被抢夺碎片', 'props_mianzhan', 'props_mianzhan', 3, 3, 0, 3, 0, 0, 0, 100, 0, 0, 0, '', 0, ''),
-- Arena prestige exchange goods (28-2 itemid).
 (28101, '强化石', '用于装备强化', 'props_qianghuashi', 'props_qianghuashi', 3, 3, 0, 3, 0, 0, 0, 50, 0, 0, 0, '', 0, ''),
 (28102, '声望宝箱', '打开获得大量银币', 'props_baoxiang', 'props_baoxiang', 4, 4, 0, 4, 0, 0, 0, 500, 0, 0, 0, '', 0, '1|0|50000'),
 (28103, '洗练石', '用于装备洗练', 'props_xilianshi', 'props_xilianshi', 4, 3, 0, 4, 0, 0, 0, 80, 0, 0, 0, '', 0, '');

-- Flying dragons: 50001-50004 ordinary route, 50005-50008 gold route (M_Mineral splits at 50004).
-- info is "production,seconds,_,opponent id,guard slots" (M_Mineral reads fields 0, 1, 3 and 4).
INSERT INTO sg_flying (id, name, quality, info) VALUES
 (50001, '白色飞龙', 1, '10,7200,0,900001,2'),
 (50002, '绿色飞龙', 2, '15,7200,0,900002,2'),
 (50003, '蓝色飞龙', 3, '20,10800,0,900003,3'),
 (50004, '紫色飞龙', 4, '30,14400,0,900004,3'),
 (50005, '绿色金龙', 2, '30,7200,0,900005,2'),
 (50006, '蓝色金龙', 3, '40,10800,0,900006,3'),
 (50007, '紫色金龙', 4, '60,14400,0,900007,3'),
 (50008, '橙色金龙', 5, '80,14400,0,900008,3');
-- The gold route's guard view reads its dragon name from sg_minearea with the same ids.
INSERT INTO sg_minearea (id, name, quality) VALUES
 (50005, '绿色金龙', 2),
 (50006, '蓝色金龙', 3),
 (50007, '紫色金龙', 4),
 (50008, '橙色金龙', 5);

-- Guild (jobs 46-50): guild level exp (M_GuildMain.levelUpIds[0] = 36001, column "lv" + level) and the guild shop goods (36-16 rewarddata "3|id|count").
INSERT INTO sg_levelup (id, lv1, lv2, lv3, lv4, lv5, lv6, lv7, lv8, lv9, lv10) VALUES (36001, 0, 1000, 3000, 6000, 10000, 15000, 21000, 28000, 36000, 45000);
INSERT INTO sg_item (id, name, intro, icon1, icon2, stars, type, category, quality, sellcopper) VALUES (36001, '体力丹', '使用后恢复20点体力', 'props_tili', 'props_tili', 3, 3, 0, 3, 100);
INSERT INTO sg_item (id, name, intro, icon1, icon2, stars, type, category, quality, sellcopper) VALUES (36002, '精炼石', '用于宝物精炼', 'props_jinglian', 'props_jinglian', 3, 3, 0, 3, 50);
INSERT INTO sg_item (id, name, intro, icon1, icon2, stars, type, category, quality, sellcopper) VALUES (36003, '将魂箱', '打开获得500将魂', 'props_jianghun', 'props_jianghun', 4, 3, 0, 4, 200);
INSERT INTO sg_item (id, name, intro, icon1, icon2, stars, type, category, quality, sellcopper) VALUES (36004, '军团宝箱', '打开随机获得珍稀道具', 'props_baoxiang', 'props_baoxiang', 5, 3, 0, 5, 500);

-- social group (jobs 39-45, 51-56, 57-69): game-data rows. Items 6101-6132 and 410012-410019; heroes are those of heroes.sql (10002-10008), sg_vip rows are those of pve.sql.
INSERT INTO sg_item (id, name, intro, icon1, icon2, stars, type, category, quality, suit_id, combineneeds, combine_id, sellcopper, sellexp, strength_fee_id, consume_id, abilitydata, levelup_id, rewarddata) VALUES
 (6101, '刷新令', '可免费刷新一次商店', 'item_shuaxinling', 'item_shuaxinling', 2, 2, 0, 2, 0, 0, 0, 50, 0, 0, 0, '', 0, ''),
 (6102, '强化石', '强化装备所需的材料', 'item_qianghuashi', 'item_qianghuashi', 3, 2, 0, 3, 0, 0, 0, 100, 0, 0, 0, '', 0, ''),
 (6103, '经验药水', '使用后获得大量经验', 'item_jingyan', 'item_jingyan', 3, 2, 0, 3, 0, 0, 0, 100, 0, 0, 0, '', 0, ''),
 (6121, '青龙石', '限时兑换材料', 'item_qinglong', 'item_qinglong', 3, 2, 0, 3, 0, 0, 0, 50, 0, 0, 0, '', 0, ''),
 (6122, '白虎石', '限时兑换材料', 'item_baihu', 'item_baihu', 3, 2, 0, 3, 0, 0, 0, 50, 0, 0, 0, '', 0, ''),
 (6123, '朱雀石', '限时兑换材料', 'item_zhuque', 'item_zhuque', 3, 2, 0, 3, 0, 0, 0, 50, 0, 0, 0, '', 0, ''),
 (6124, '玄武石', '限时兑换材料', 'item_xuanwu', 'item_xuanwu', 3, 2, 0, 3, 0, 0, 0, 50, 0, 0, 0, '', 0, ''),
 (6131, '宝物宝箱', '开启后随机获得一件宝物', 'item_baowuxiang', 'item_baowuxiang', 4, 2, 0, 4, 0, 0, 0, 0, 0, 0, 0, '', 0, '1|0|20000'),
 (6132, '精良宝箱', '开启后随机获得一件精良装备', 'item_jingliang', 'item_jingliang', 3, 2, 0, 3, 0, 0, 0, 0, 0, 0, 0, '', 0, '1|0|10000'),
 (410012, '关羽碎片', '集齐后可合成关羽', 'soul_10002', 'soul_10002_b', 5, 7, 0, 5, 0, 50, 10002, 800, 0, 0, 0, '', 0, ''),
 (410013, '诸葛亮碎片', '集齐后可合成诸葛亮', 'soul_10007', 'soul_10007_b', 5, 7, 0, 5, 0, 50, 10007, 800, 0, 0, 0, '', 0, ''),
 (410015, '张飞碎片', '集齐后可合成张飞', 'soul_10003', 'soul_10003_b', 4, 7, 0, 4, 0, 30, 10003, 500, 0, 0, 0, '', 0, ''),
 (410017, '赵云碎片', '集齐后可合成赵云', 'soul_10004', 'soul_10004_b', 4, 7, 0, 4, 0, 30, 10004, 500, 0, 0, 0, '', 0, ''),
 (410018, '黄忠碎片', '集齐后可合成黄忠', 'soul_10008', 'soul_10008_b', 4, 7, 0, 4, 0, 30, 10008, 500, 0, 0, 0, '', 0, ''),
 (410019, '弓兵碎片', '集齐后可合成弓兵', 'soul_10006', 'soul_10006_b', 3, 7, 0, 3, 0, 20, 10006, 300, 0, 0, 0, '', 0, '');
INSERT INTO sg_hero_view (id, drop_hero_ids) VALUES (1, '10002,10007,10004,10003'), (2, '10004,10003,10008,10006'), (3, '10008,10006');
INSERT INTO sg_dailytask (id, name, intro, icon, score, complete) VALUES
 (2, '普通副本', '通关任意普通副本3次', 'task_copy', 10, 3),
 (4, '竞技场', '在竞技场挑战2次', 'task_arena', 10, 2),
 (10, '好友互动', '给好友赠送体力1次', 'task_friend', 5, 1),
 (12, '装备强化', '强化任意装备3次', 'task_equip', 10, 3);
INSERT INTO sg_dailyscore (id, dailyscorerewards) VALUES (1, '1|0|10000,3|6101|1'), (2, '1|0|20000,3|6102|2'), (3, '1|1|50,3|6103|5');
UPDATE sg_levelup SET lv61 = 74420 WHERE id = 2;
INSERT INTO sg_item (id, name, intro, icon1, icon2, stars, type, category, quality, rewarddata) VALUES (6141, '新手礼包', '内含银币与强化石', 'item_libao', 'item_libao', 3, 2, 0, 3, '1|0|20000,3|6102|5'), (6142, 'VIP礼包', '内含元宝与刷新令', 'item_viplibao', 'item_viplibao', 4, 2, 0, 4, '1|1|100,3|6101|2');

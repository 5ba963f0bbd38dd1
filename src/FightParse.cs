/*
 * Plays the lexed lines through one cursor, Index, which persists between calls, so each resume
 * continues after the line that paused. std_in must come first: it takes the lines and installs a
 * fresh wait state as _parent.SM, whose callbacks re-enter run. exec returns true for wait, init,
 * dialog, nextround and show, which ends the loop; all other lines act at once. Actors are made by
 * build and kept in _parent's Now fields and lists, which later lines such as set, sound or fx act
 * on.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 交谈调度器: plays the battle script BattleDecode writes, line by line, on M_Battle's actors (cards,
/// effects, sounds, music, map, top banner, money tree, dialogs). A "wait", "init" or "dialog" line
/// pauses it until M_Battle's state (SM) is called back. While IsSkipping only the lines that keep the
/// cards' state run, up to skip_fight_end.
/// </summary>
public class FightParse {

	public MainCore _root;
	public M_Battle _parent;
	/// <summary>
	/// Nothing in this class sets it to true; the skip_fight_end line clears it so normal play
	/// resumes from there.
	/// </summary>
	public bool IsSkipping = false;

	/// <summary>
	/// While skipping, only lines starting with these words run: card creation, lookup, state and
	/// removal, the banner, the money tree, and the line that ends the skip.
	/// </summary>
	private static string[] SkipKeep = { "add", "get", "set", "delete_after", "top_banner", "money_tree", "skip_fight_end" };
	private List<string[]> Lines;
	/// <summary>
	/// Advanced before a line executes, so the line that paused is not run again on resume.
	/// </summary>
	private int Index = 0;
	private FightParseStateBase State;

	public void std_in(FightLexer _FL) {
		Lines = _FL.Lines;
		State = new FightParseStateBase();
		State.DTS = this;
		_parent.SM = State;
		run();
	}

	/// <summary>
	/// Runs the lines until one has to wait.
	/// </summary>
	public void run() {
		while (Index < Lines.Count) {
			string[] l = Lines[Index ++];
			// Other lines are consumed without effect, so waits and dialogs are passed over too
			// and the loop runs straight through.
			if (IsSkipping && System.Array.IndexOf(SkipKeep, l[0]) == -1) {
				continue;
			}
			if (exec(l)) {
				return;
			}
		}
	}

	private bool exec(string[] l) {
		// Starts as M_Battle's current card; set, animation, moveto, moveback and delete_after act
		// on it and do nothing when it is null.
		M_FightCard card = _parent.NowCard;
		switch (l[0]) {
		case "wait":
			// The wait kind is set before the timer starts, so the "second" callback finds a
			// match; "wait 0.5" pauses for 0.5.
			State.WaitFor = "second";
			_parent.wait_second(num(l, 1));
			return true;
		case "init":
			_parent.init_fight();
			State.WaitFor = "frame";
			_parent.wait_frame_end();
			return true;
		case "button":
			button(arg(l, 1));
			break;
		case "map":
			map(l);
			break;
		case "music":
			// "music add <name>" stops and destroys any current track before making the new one;
			// any other second word plays the current track.
			if (l[1] == "add") {
				if (_parent.NowMusic != null) {
					_parent.NowMusic.stop();
					Object.Destroy(_parent.NowMusic.gameObject);
				}
				_parent.NowMusic = build(typeof(M_FightMusic), null) as M_FightMusic;
				_parent.NowMusic.add("Music/" + arg(l, 2));
			}
			else {
				_parent.NowMusic.play();
			}
			break;
		case "sound":
			if (l[1] == "add") {
				// Each added sound becomes NowSound, the target of the following delay and play
				// lines, and is kept in FightSoundList.
				_parent.NowSound = build(typeof(M_FightSound), null) as M_FightSound;
				_parent.NowSound.add("Sound/" + arg(l, 2));
				_parent.FightSoundList.Add(_parent.NowSound);
			}
			else if (l[1] == "delay") {
				_parent.NowSound.Delay = num(l, 2);
			}
			else {
				_parent.NowSound.play();
			}
			break;
		case "fx":
			fx(l);
			break;
		case "add":
			card = build(typeof(M_FightCard), "View/V_FightCard") as M_FightCard;
			card.init(_parent);
			_parent.CardList.Add(card);
			_parent.set_now_card(card);
			break;
		case "get":
			// A miss leaves NowCard null, so the card lines after it are skipped until another get
			// or add.
			card = _parent.get_card(l[1], int.Parse(l[2]));
			_parent.NowCard = card;
			if (card != null) {
				_parent.set_now_card(card);
				card.Viewer.Highlight.SetActive(true);
			}
			break;
		case "set":
			if (card != null) {
				card.set(l[1], arg(l, 2));
			}
			break;
		case "animation":
			if (card != null) {
				card.Viewer.Ani.Play(l[1]);
			}
			break;
		case "moveto":
			if (card != null) {
				// TrimEnd drops every trailing 'f' from the side word before the front-point
				// lookup, so "xff" and "x" give the same point.
				card.move(_parent.NowBackGround.get_front_point(l[1].TrimEnd('f'), int.Parse(l[2])), num(l, 3));
			}
			break;
		case "moveback":
			if (card != null) {
				card.move(_parent.NowBackGround.get_location_point(card.CardType, card.Location), num(l, 1));
			}
			break;
		case "delete_after":
			if (card != null) {
				// While skipping, the card goes at once instead of after the scripted delay.
				card.delete_after(IsSkipping ? 0f : num(l, 1));
			}
			break;
		case "top_banner":
			if (l[1] == "round") {
				_parent.TopBanner.round(int.Parse(l[2]));
			}
			else {
				_parent.TopBanner.drop_card();
			}
			break;
		case "money_tree":
			money_tree(l);
			break;
		case "camera":
			_parent.play_camera_animation(l[2]);
			break;
		case "dialog":
			_parent.NowDialog = build(typeof(M_Dialog), "View/V_Dialog") as M_Dialog;
			// Missing dialog arguments arrive as empty strings through arg.
			_parent.NowDialog.init(arg(l, 1), arg(l, 2), arg(l, 3));
			_parent.FightDialogList.Add(_parent.NowDialog);
			// Play stays paused until a view raises event_in with Data "dialog".
			State.WaitFor = "dialog";
			return true;
		case "nextround":
			// nextround and show end the loop without setting a wait kind.
			_parent.next_round();
			return true;
		case "skip_fight_end":
			IsSkipping = false;
			break;
		// "show win" reports a win; any other word reports a loss.
		case "show":
			(_root.MVCManagerInc.get_model("C_BattleProxy") as M_BattleProxy).show_result(l[1] == "win");
			return true;
		}
		return false;
	}

	private void button(string _name) {
		// Unknown button names are ignored.
		switch (_name) {
		case "show_speed":
			_parent.show_speedup_bt();
			break;
		case "hide_speed":
			_parent.hide_speedup_bt();
			break;
		case "show_skip":
			_parent.show_skipfight_bt();
			break;
		case "hide_skip":
			_parent.hide_skipfight_bt();
			break;
		}
	}

	private void map(string[] l) {
		switch (l[1]) {
		// map add resets the map through init_map, then loads the named background that the num,
		// dtime, run and tween lines act on.
		case "add":
			_parent.init_map();
			_parent.NowBackGround.add(arg(l, 2));
			break;
		case "num":
			_parent.NowBackGround.Num = int.Parse(l[2]);
			break;
		case "run":
			_parent.NowBackGround.run();
			break;
		case "dtime":
			_parent.NowBackGround.DTime = num(l, 2);
			break;
		case "tween":
			_parent.NowBackGround.tween();
			break;
		}
	}

	private void fx(string[] l) {
		// Read before the switch, so the "add" case does not use it; every other sub-command acts
		// on the latest effect.
		M_FightFx fx = _parent.NowFx;
		switch (l[1]) {
		case "add":
			_parent.NowFx = build(typeof(M_FightFx), "Fx/" + arg(l, 2)) as M_FightFx;
			_parent.NowFx.init();
			_parent.FightFxList.Add(_parent.NowFx);
			break;
		case "name":
			fx.Name = arg(l, 2);
			break;
		case "location":
			fx.set_position(_parent.NowBackGround.get_location_point(l[2], int.Parse(l[3])));
			break;
		case "location_card":
			fx.set_position(card_point(l[2], int.Parse(l[3])));
			break;
		case "location_position":
		// Both spellings set an explicit x, y, z position.
		case "location_postion":
			fx.set_position(new Vector3(num(l, 2), num(l, 3), num(l, 4)));
			break;
		case "random_position":
			// Shifts x and y by -30 to 30 from the current spot; the int Random.Range excludes its
			// upper bound of 31.
			fx.set_position(fx.Viewer.transform.localPosition + new Vector3(Random.Range(-30, 31), Random.Range(-30, 31), 0f));
			break;
		case "moveto":
			fx.move(card_point(l[2], int.Parse(l[3])));
			break;
		case "rotation":
			fx.Rotation = true;
			break;
		case "delay":
			fx.Delay = num(l, 2);
			break;
		case "dtime":
			fx.DTime = num(l, 2);
			break;
		case "blood":
			fx.Viewer.Blood.text = arg(l, 2);
			break;
		case "diaobao":
			fx.diaobao(arg(l, 2), arg(l, 3));
			break;
		case "animation":
			fx.Animation = arg(l, 2);
			break;
		case "delete":
			_parent.remove_fx_by_name(arg(l, 2));
			break;
		case "run":
			fx.run();
			break;
		}
	}

	private void money_tree(string[] l) {
		// round, hurt and delete_self need a tree from an earlier add; delete_self clears
		// MoneyTree, so a new add must come first again.
		switch (l[1]) {
		case "add":
			_parent.MoneyTree = build(typeof(M_FightYaoQianShu), "View/V_FightYaoQianShu") as M_FightYaoQianShu;
			_parent.MoneyTree.init();
			break;
		case "round":
			_parent.MoneyTree.Viewer.Round.text = arg(l, 2);
			break;
		case "hurt":
			_parent.MoneyTree.hurt(int.Parse(l[2]));
			break;
		case "delete_self":
			_parent.MoneyTree.Controler.Destroy();
			_parent.MoneyTree = null;
			break;
		}
	}

	/// <summary>
	/// Where the card of that side and site stands now, or its site when it is gone.
	/// </summary>
	private Vector3 card_point(string _type, int _site) {
		M_FightCard card = _parent.get_card(_type, _site);
		if (card != null) {
			return card.Viewer.transform.localPosition;
		}
		return _parent.NowBackGround.get_location_point(_type, _site);
	}

	/// <summary>
	/// A battle actor: its model under the scene's models and its view (a View/ or Fx/ prefab, or none)
	/// in the battle view; its Controler.Destroy removes both.
	/// </summary>
	private ModelBase build(System.Type _model, string _view) {
		// A bare ControlBase carries the model; the view, when given, is instantiated here by hand
		// instead of through BuildView.
		ControlBase c = new ControlBase();
		c.name = _model.Name;
		c.BuildModel(_model);
		if (_view != null) {
			c.ViewerGameObj = Object.Instantiate(SceneConfig.instance().Load(_view)) as GameObject;
			// The object name drops the folder: "View/V_FightCard" becomes "V_FightCard".
			c.ViewerGameObj.name = _view.Substring(_view.LastIndexOf('/') + 1);
			c.ViewerGameObj.transform.parent = _parent.Viewer.transform;
			// Position and scale are reset after parenting, so the prefab sits at the battle
			// view's origin at unit scale.
			c.ViewerGameObj.transform.localPosition = Vector3.zero;
			c.ViewerGameObj.transform.localScale = Vector3.one;
		}
		return c.Modeler;
	}

	private static string arg(string[] l, int i) {
		// An out-of-range index reads as an empty string, so optional trailing words may be left
		// out.
		return i < l.Length ? l[i] : string.Empty;
	}

	private static float num(string[] l, int i) {
		// Numbers are required: a missing index throws, and float.Parse follows the current
		// culture.
		return float.Parse(l[i]);
	}
}

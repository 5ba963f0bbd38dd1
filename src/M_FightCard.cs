using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// 战斗角色: one card on the battle field, driven by the script's get/set/animation/moveto lines.
/// Id is the card's key in M_Battle.AllHero (clear_own keeps own cards by it).
/// </summary>
public class M_FightCard : ModelBase {

	public V_FightCard Viewer;
	public M_Battle _parent;

	public string CardType = "own";
	public int Location = 0;
	public string Id = string.Empty;

	private List<string> Buffs = new List<string>();

	public void init(M_Battle _battle) {
		_parent = _battle;
		Viewer = Controler.ViewerGameObj.GetComponent(typeof(V_FightCard)) as V_FightCard;
	}

	public void set(string _key, string _value) {
		switch (_key) {
		case "type":
			CardType = _value;
			break;
		case "location":
			Location = int.Parse(_value);
			JSONNode json = _parent.get_card_json(CardType, Location);
			if (json != null) {
				Id = json["id"].Value;
			}
			Viewer.name = CardType + _value;
			Viewer.transform.localPosition = _parent.NowBackGround.get_location_point(CardType, Location);
			break;
		case "head":
			Viewer.HeadTexture.sprite = SceneConfig.instance().LoadSprite("Card/" + _value);
			break;
		case "power":
			// -1 is sent when the rage fell below zero; it shows as 0.
			Viewer.Power.text = _value == "-1" ? "0" : _value;
			break;
		case "blood":
			Viewer.Blood.text = Mathf.FloorToInt(float.Parse(_value) * 100f + 0.5f) + "%";
			break;
		case "name":
			Viewer.Name.text = _value;
			break;
		case "buff_add":
			Buffs.Add(_value);
			show_buff();
			break;
		case "buff_clear":
			buff_clear(_value);
			break;
		}
	}

	/// <summary>
	/// Removes the buffs of the listed sg_buff ids ("3,7,"), whose names are the last part of each
	/// effect entry; an empty list removes all of them.
	/// </summary>
	private void buff_clear(string _ids) {
		if (_ids == string.Empty) {
			Buffs.Clear();
		}
		foreach (string id in _ids.Split(',')) {
			if (id == string.Empty) {
				continue;
			}
			SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, "SELECT effect FROM sg_buff WHERE id = ?");
			qr.Bind(id);
			if (qr.Step()) {
				foreach (string effect in qr.GetString("effect").Trim().Split(',')) {
					string[] element = effect.Split('|');
					Buffs.Remove(element[element.Length - 1]);
				}
			}
			qr.Release();
		}
		show_buff();
	}

	private void show_buff() {
		Viewer.Buff.text = string.Join(" ", Buffs.ToArray());
	}

	public void move(Vector3 _to, float _time) {
		TweenPosition.Begin(Viewer.gameObject, _time, _to);
	}

	/// <summary>
	/// The card leaves the field at once and its object after _time.
	/// </summary>
	public void delete_after(float _time) {
		_parent.CardList.Remove(this);
		Invoke("delete_self", _time);
	}

	private void delete_self() {
		Controler.Destroy();
	}
}

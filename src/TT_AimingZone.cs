/*
 * Each frame, flags heroes within the hero range of this object, measured on the horizontal plane,
 * as targeted, and clears the flag once they leave; the list limits flag changes to the moments of
 * entering or leaving.
 */
using System.Collections.Generic;
using Lornevel;
using UnityEngine;

public class TT_AimingZone : MonoBehaviour {

    #region private field
    private float _characterRangeSquared;
    private readonly List<TT_Hero> _targetedHeroes = new List<TT_Hero>();
    #endregion

    #region Unity events

    private void Awake() {
        _characterRangeSquared = TT_TimeZone.HeroRange * TT_TimeZone.HeroRange;
    }

    private void Update() {
        if (MonoSingleton<TT_Controller>.Instance == null) {
            return;
        }
        foreach (var character in MonoSingleton<TT_Controller>.Instance.Heroes) {
            var position = character.transform.position;
            // Setting y to this object's height ignores any vertical offset between hero and zone.
            position.y = transform.position.y;
            var sqrDistance = (transform.position - position).sqrMagnitude;
            // Compares squared distances with the range squared once in Awake, which avoids a
            // square root per hero.
            if (sqrDistance < _characterRangeSquared) {
                if (!_targetedHeroes.Contains(character)) {
                    character.SetIsTargeted(true);
                    _targetedHeroes.Add(character);
                }
            } else if (_targetedHeroes.Contains(character)) {
                character.SetIsTargeted(false);
                _targetedHeroes.Remove(character);
            }
        }
    }

    private void OnDestroy() {
        // Clears each flag this zone set so none outlives it.
        foreach (var item in _targetedHeroes) {
            item.SetIsTargeted(false);
        }
        _targetedHeroes.Clear();
    }
    #endregion
}

/*
 * A pickup's effect: ApplyBonus starts it on the target and RemoveBonus ends it.
 */
using UnityEngine;

public interface IBonus
{
    void ApplyBonus(Transform target);
    void RemoveBonus();
}

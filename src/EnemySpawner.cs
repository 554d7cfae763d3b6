/*
 * Spawns waves of regular enemies at random points in the rectangle with corners _b1 and _b2, at z
 * -3, with counts that grow with the current level, and spawns a boss at _b3. The type or boss ID
 * is set right after Instantiate, before the new object's Start runs, so Start already sees it.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    [SerializeField]
    private Transform _b1, _b2, _b3;
    [SerializeField]
    private GameObject _enemy, _boss;
    [SerializeField]
    private LevelManager _levelManager;
    public int _enemyAmount;
    public void _spawn1()
    {
        // Level 2 gives 5 enemies; integer Random.Range(0, 2) makes each one type 0 or 1.
        _enemyAmount = 3 + _levelManager._currentLevel;
        for (int i = 0; i < _enemyAmount; i++)
        {
            GameObject enemy = Instantiate(_enemy, new Vector3(Random.Range(_b1.position.x, _b2.position.x), Random.Range(_b1.position.y, _b2.position.y), -3f), Quaternion.identity);
            EnemyBehavior behavior = enemy.GetComponent<EnemyBehavior>();
            behavior._enemyID = Random.Range(0, 2);
        }

    }
    public void _spawn2()
    {
        // Level 2 gives 3 enemies of types 0 to 3.
        _enemyAmount = 1 + _levelManager._currentLevel;
        for (int i = 0; i < _enemyAmount; i++)
        {
            GameObject enemy = Instantiate(_enemy, new Vector3(Random.Range(_b1.position.x, _b2.position.x), Random.Range(_b1.position.y, _b2.position.y), -3f), Quaternion.identity);
            EnemyBehavior behavior = enemy.GetComponent<EnemyBehavior>();
            behavior._enemyID = Random.Range(0, 4);
        }
    }
    public void _spawn3()
    {
        // Level 1 gives 0 enemies, so the loop does not run.
        _enemyAmount = _levelManager._currentLevel - 1;
        for (int i = 0; i < _enemyAmount; i++)
        {
            GameObject enemy = Instantiate(_enemy, new Vector3(Random.Range(_b1.position.x, _b2.position.x), Random.Range(_b1.position.y, _b2.position.y), -3f), Quaternion.identity);
            EnemyBehavior behavior = enemy.GetComponent<EnemyBehavior>();
            behavior._enemyID = Random.Range(0, 4);
        }
    }
    public void _boss1()
    {
        // Bosses spawn at z -5 on _b3's x and y.
        GameObject boss = Instantiate(_boss, new Vector3(_b3.position.x, _b3.position.y, -5), Quaternion.identity);
        BossBehavor behavior = boss.GetComponent<BossBehavor>();
        // The ID selects the attack set and cooldown in BossBehavor.
        behavior._bossID = 1;
    }
    public void _boss2()
    {
        GameObject boss = Instantiate(_boss, new Vector3(_b3.position.x, _b3.position.y, -5), Quaternion.identity);
        BossBehavor behavior = boss.GetComponent<BossBehavor>();
        behavior._bossID = 2;
    }
    public void _boss3()
    {
        GameObject boss = Instantiate(_boss, new Vector3(_b3.position.x, _b3.position.y, -5), Quaternion.identity);
        BossBehavor behavior = boss.GetComponent<BossBehavor>();
        behavior._bossID = 3;
    }
}

using System.Collections;
using UnityEngine;

public class ExplosionEnemy : UnitParent {
    private float damageBl;
    public CircleCollider2D boxAtk;
    public ParticleSystem explosion;

    private void OnEnable() {
    }

    private void Start() {
    }

    private void Update() {
    }

    /// <summary>
    /// Plays the explosion particles.
    /// The blast keeps its damage and is over after dieDelay.
    /// </summary>
    public override void BulletEnemy(float damage) {
        damageBl = damage;
        explosion.Play();
        StartCoroutine(dieDelay());
    }

    /// <summary>
    /// A hero entering the blast takes its whole damage once. Touching a PlatformHolder starts
    /// dieDelay.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other) {
        if (other.CompareTag("Hero") || other.CompareTag("Hero7") || other.CompareTag("Hero13") ||
            other.CompareTag("Hero8"))
        {
            AttackHero(other, damageBl);
        }
        else if (other.CompareTag("PlatformHolder")) {
            StartCoroutine(dieDelay());
        }
    }

    /// <summary>
    /// The blast lasts half a second, then it goes.
    /// </summary>
    private IEnumerator dieDelay() {
        yield return new WaitForSeconds(0.5f);
        gameObject.SetActive(false);
    }
}

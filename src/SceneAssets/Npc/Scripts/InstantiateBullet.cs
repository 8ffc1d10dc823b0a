/*
 * ActivateBullet spawns the bullet prefab at bulletSpawner, activates it and schedules its
 * destruction after 5 s.
 */
using UnityEngine;

public class InstantiateBullet : MonoBehaviour {

    public Transform bulletSpawner;
    public GameObject bulletPrefab;

    public void ActivateBullet()
    {
        GameObject myBullet = Instantiate(bulletPrefab, bulletSpawner.position, Quaternion.identity);

        myBullet.transform.position = bulletSpawner.position;
        // Activation is needed when the prefab is saved inactive.
        myBullet.SetActive(true);
        Destroy(myBullet, 5.0f);
    }

}

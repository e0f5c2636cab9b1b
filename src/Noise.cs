/*
 * Returns smooth Perlin noise remapped to about -1..1, moving a random seed diagonally at speed
 * per second.
 */
using UnityEngine;

class Noise {

    Vector2 seed;
    float speed;

    public Noise(float speed) {
        this.seed = new Vector2(Random.value, Random.value);
        this.speed = speed;
    }

    public float Update() {
        seed += Vector2.one * speed * Time.deltaTime;
        return Mathf.PerlinNoise(seed.x, seed.y) * 2 - 1;
    }
}

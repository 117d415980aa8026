// Stand-in for the iTween plug-in: RotateTo, ShakePosition and Stop, the calls this project makes. As in
// iTween, each tween is a component on the object that it moves, turning or shaking it frame by frame.
using System;
using UnityEngine;

public class iTween : MonoBehaviour
{
    static readonly System.Random random = new System.Random();
    Quaternion from, to;
    Vector3 origin, amount;
    float time, elapsed;
    bool shake;

    public static void RotateTo(GameObject target, Vector3 rotation, float time) =>
        Begin(target, time, false).to = Quaternion.Euler(rotation.x, rotation.y, rotation.z);

    // Shakes about the position it starts from, less and less, and settles back there.
    public static void ShakePosition(GameObject target, Vector3 amount, float time) => Begin(target, time, true).amount = amount;

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>()) Destroy(tween);
    }

    // A new tween of the same kind takes over from the one running on the object.
    static iTween Begin(GameObject target, float time, bool shake)
    {
        foreach (iTween running in target.GetComponents<iTween>()) if (running.shake == shake) Destroy(running);
        iTween tween = target.AddComponent<iTween>();
        tween.time = time;
        tween.shake = shake;
        tween.from = target.transform.rotation;
        tween.origin = target.transform.position;
        return tween;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float k = Math.Min(elapsed / time, 1f);
        if (shake)
        {
            float fade = 1f - k;
            transform.position = origin + new Vector3(amount.x * Jitter(), amount.y * Jitter(), amount.z * Jitter()) * fade;
        }
        else
        {
            // The shorter way round, as iTween turns.
            float sign = from.x * to.x + from.y * to.y + from.z * to.z + from.w * to.w < 0f ? -1f : 1f;
            var q = new Quaternion(from.x + (sign * to.x - from.x) * k, from.y + (sign * to.y - from.y) * k,
                from.z + (sign * to.z - from.z) * k, from.w + (sign * to.w - from.w) * k);
            float length = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            transform.rotation = new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
        }
        if (k >= 1f) Destroy(this);
    }

    static float Jitter() => (float)(random.NextDouble() * 2.0 - 1.0);
}

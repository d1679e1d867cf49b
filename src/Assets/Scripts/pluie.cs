/// <summary>
/// Once Start runs, spawns a copy of roche every 7 seconds at a random horizontal offset of up to
/// 10 units either side of this object, with rotation frozen so each rock falls without tumbling.
/// </summary>
[System.Serializable]
public class pluie : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject roche;

    public pluie()
    {
    }

    public virtual void Start()
    {
        StartCoroutine(Pluie());
    }

    public virtual void Update()
    {
    }

    public virtual System.Collections.IEnumerator Pluie()
    {
        while (true)
        {
            var uneRoche = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(roche, (this.gameObject.transform.position + new UnityEngine.Vector3(UnityEngine.Random.Range(-10f, 10f), 0, 0)), UnityEngine.Quaternion.identity)));
            uneRoche.GetComponent<UnityEngine.Rigidbody>().constraints = UnityEngine.RigidbodyConstraints.FreezeRotation;
            yield return new UnityEngine.WaitForSeconds(7);
        }
    }

    public virtual void Main()
    {
    }
}

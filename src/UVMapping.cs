using UnityEngine;

public class UVMapping : MonoBehaviour {

    
    public bool isXMapping;
    public float speedOfMapping;
    private float offstVal = 0.0f;

    private Vector2 _newOffset;
    Material _mat;
    void Start()
    {
        // .material gives this renderer its own instance, so objects sharing the material do not
        // scroll with it.
        _mat = gameObject.transform.GetComponent<Renderer>().material;
        _newOffset = _mat.GetTextureOffset("_MainTex");
    }

    void Update()
    {
        // The x offset moves by speedOfMapping per second when isXMapping, else the y offset.
        offstVal += Time.deltaTime * speedOfMapping;
        if (isXMapping)
            _newOffset.x = offstVal;
        else
            _newOffset.y = offstVal;
        _mat.SetTextureOffset("_MainTex", _newOffset);
    }
}

// Stand-in for the minimap package's map marker: only the field the scripts set.
public class MapMarker : UnityEngine.MonoBehaviour
{
    public bool isActive = true;
}

/// <summary>
/// One car's specification, filled in the scene. damage is a percentage; price is taken from cash.
/// </summary>
[System.Serializable]
public class CarSpecification
{
    public string power;
    public string weight;
    public string torque;
    public int damage;
    public int price;
}

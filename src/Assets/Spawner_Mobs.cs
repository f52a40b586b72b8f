public class Spawner_Mobs
{
    public static int countMobs; // Nombre de mobs tués
}

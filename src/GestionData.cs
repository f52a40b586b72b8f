using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public static class GestionData
{
    public static ObjectData data = new ObjectData(); // Les objets du jeu et leurs quantités
    /// <summary>
    /// Both fields point at the same array until data is replaced, so every line that assigns data
    /// must also assign objects again.
    /// </summary>
    public static string[,] objects = data.array_Object; // Nom, description, prix, quantité craftée, level qui débloque, quantité dans l'inventaire

    static string Chemin()
    {
        return Application.persistentDataPath + "/objects.dat";
    }

    //----- Sauvegarde des objets
    public static void SaveFile()
    {
        using (FileStream file = File.Create(Chemin()))
        {
            new BinaryFormatter().Serialize(file, data);
        }
        objects = data.array_Object;
    }

    //----- Chargement des objets
    public static void LoadFile()
    {
        if (File.Exists(Chemin()))
        {
            using (FileStream file = File.OpenRead(Chemin()))
            {
                // A file holding any other type throws SerializationException here, and data keeps
                // its previous value.
                data = (ObjectData)new BinaryFormatter { Binder = new SeulObjectData() }.Deserialize(file);
            }
        }
        // With no save file, data keeps the defaults built by ObjectData.
        objects = data.array_Object;
    }

    // Le fichier ne rend qu'un ObjectData : tout autre type est refusé avant d'être construit
    class SeulObjectData : SerializationBinder
    {
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            if (typeName != typeof(ObjectData).FullName) throw new SerializationException("objects.dat : type refusé " + typeName);
            return typeof(ObjectData);
        }
    }
}

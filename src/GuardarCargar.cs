/*
 * Saves and restores a run as a plain text file of fifteen lines, one value on each: the camera
 * position, the life and mana of three heroes, both potion counts, the place and the three hero
 * states. Cargar must read in exactly the order Guardar writes, so a new field has to be appended
 * to both. The path is persistentDataPath joined directly with archivo, with no separator added.
 */
using System.IO;
using UnityEngine;

public class GuardarCargar : MonoBehaviour
{
    //Variables necesarias para guardar partida
    public Transform Camara;
    public Heroe[] heroe;
    public Manager mg;
    
    void Awake()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    //Creado guardado partida
    public void Guardar(string archivo){
        StreamWriter f=new StreamWriter(Application.persistentDataPath+ archivo);
        f.WriteLine(Camara.position.x);
        f.WriteLine(Camara.position.y);
        f.WriteLine(Camara.position.z);
        f.WriteLine(heroe[0].vida);
        f.WriteLine(heroe[0].mana);
        f.WriteLine(heroe[1].vida);
        f.WriteLine(heroe[1].mana);
        f.WriteLine(heroe[2].vida);
        f.WriteLine(heroe[2].mana);
        f.WriteLine(mg.PocionVida);
        f.WriteLine(mg.PocionMana);
        f.WriteLine(mg.lugar);
        f.WriteLine(heroe[0].estado);
        f.WriteLine(heroe[1].estado);
        f.WriteLine(heroe[2].estado);
        // Close flushes the writer; without it the file can be left empty or cut short.
        f.Close();
        print("Partida guardada...");
    }

    //Creado cargado partida
    public void Cargar(string archivo){
        // A missing file leaves every value unchanged and shows no message.
        if(!File.Exists(Application.persistentDataPath+ archivo)){
           return;
        }
        using StreamReader f= new StreamReader(Application.persistentDataPath+ archivo);
        Vector3 posicion;
        posicion.x=float.Parse(f.ReadLine());
        posicion.y=float.Parse(f.ReadLine());
        posicion.z=float.Parse(f.ReadLine());
        Camara.position=posicion;
        // int.Parse throws if the file ends early or a line is not a number, and the values
        // already read stay applied.
        heroe[0].vida=int.Parse(f.ReadLine());
        heroe[0].mana=int.Parse(f.ReadLine());
        heroe[1].vida=int.Parse(f.ReadLine());
        heroe[1].mana=int.Parse(f.ReadLine());
        heroe[2].vida=int.Parse(f.ReadLine());
        heroe[2].mana=int.Parse(f.ReadLine());
        mg.PocionVida=int.Parse(f.ReadLine());
        mg.PocionMana=int.Parse(f.ReadLine());
        // A save written before lugar and estado were kept ends here: they stay as they are.
        mg.lugar=f.ReadLine() ?? mg.lugar;
        heroe[0].estado=f.ReadLine() ?? heroe[0].estado;
        heroe[1].estado=f.ReadLine() ?? heroe[1].estado;
        heroe[2].estado=f.ReadLine() ?? heroe[2].estado;
        f.Close();
        print("Partida Cargada...");
    }
}

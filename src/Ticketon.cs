using System;
using System.IO;

namespace Ticket2Mejorado
{
    /// <summary>
    /// All methods use one fixed file path, so only the latest receipt exists at any time.
    /// </summary>
    class Ticketon
    {
        //se inicalizan LOS VALORES QUE QUEREMOS UTILIZAR
        public double sumatotaltotal { get; set; }
        public double sumatotal2 { get; set; }
        public double sumatotal { get; set; }
        public double cantprod { get; set; }
        public double Valores { get; set; }
        public Ticketon()
        {
            this.Valores = 0;
            this.cantprod = 0;
            this.sumatotal = 0;
            sumatotal2 = 0;
            sumatotaltotal = 0;
        }
        //ingresar productos extra
        public void AgregarTextoAfichero(string producto, double Valor2, double cantp)
        {

            // Price and quantity are kept in properties only to compute the line subtotal below.
            this.cantprod = cantp;
            this.Valores = Valor2;
            //se busca y lo trata como texto
            StreamWriter Escribir;
            string path = @"C:\Users\usuario\Desktop\TareaTikcet\Ticketson2.txt";
            // AppendText creates the file if it does not exist yet.
            Escribir = File.AppendText(path);

            Escribir.WriteLine(producto + " " + Valor2.ToString() + " La cantidad del producto : " + cantprod.ToString());
            sumatotal2 = Valores * cantprod;
            // The grand total is never reset, so it accumulates over every receipt handled by this
            // instance.
            sumatotaltotal = sumatotaltotal + sumatotal2;
            Escribir.WriteLine("El total del producto es: " + sumatotal2);
            Escribir.Close();


        }
        public void CrearFichero(string prod, double Valor, double cantproducto)
        {
            //se asigna el valor, los productos y la cantidad que 
            //el usuario ponga,ponga las cantidades que haya añadido 
            this.Valores = Valor;
            cantprod = cantproducto;
            //Crea el Ticket en el disco y lo trata como texto
            StreamWriter Escribir;
            string path = @"C:\Users\usuario\Desktop\TareaTikcet\Ticketson2.txt";
            // CreateText truncates an existing file, which starts a fresh receipt.
            Escribir = File.CreateText(path);

            //asigna el ingreso del producto de tipo texto
            Escribir.WriteLine(prod + " " + Valor.ToString() +
                " La cantidad del producto: " + cantprod.ToString());

            //multiplica la cantidad y el precio
            sumatotal = cantprod * Valores;
            Escribir.WriteLine("El total de los producto/s es: " + sumatotal);
            // Adding rather than assigning keeps earlier receipts in the total, e.g. 4 x 2.5 after
            // a 10 total gives 20.
            sumatotaltotal = sumatotaltotal + sumatotal;
            Escribir.Close();

        }
        public void AgregarTextoAficheroysuma()
        {
            //busca el texto y se trata como string para acomodar los datos
            StreamWriter Escribir;
            string path = @"C:\Users\usuario\Desktop\TareaTikcet\Ticketson2.txt";
            Escribir = File.AppendText(path);
            //imprime el mensaje y la suma total
            Escribir.WriteLine("El total de todos los productos es: " + sumatotaltotal);
            Escribir.Close();
        }
        public void LeerDocumento()
        {
            //cuando se lee el documento lo vuelve a imprimir en la 
            //consola con un ciclo do-while, linea por linea, 
            //hasta que se termine el texto
            StreamReader Leer;
            string line;
            string path = @"C:\Users\usuario\Desktop\TareaTikcet\Ticketson2.txt";
            Leer = File.OpenText(path);

            // The check comes after printing, so the final null read also writes one empty console
            // line.
            do
            {
                line = Leer.ReadLine();
                Console.WriteLine(line);
            } while (line != null);
            Leer.Close();
            // Waits for a key so the receipt stays on screen.
            Console.ReadKey();

        }
    }
}

/*
 * Runs a console dialogue that builds purchase tickets in a text file through one shared Ticketon
 * instance. Each new ticket starts with CrearFichero, gets extra products through
 * AgregarTextoAfichero, then gets a total line from AgregarTextoAficheroysuma and is echoed to the
 * console by LeerDocumento. A second loop then appends further products and a fresh total line to
 * the last ticket written. The running total lives in that single instance and carries over
 * between calls.
 */
using System;

namespace Ticket2Mejorado
{
    class Program
    {
        static void Main(string[] args)
        {

            // One instance serves every ticket and both loops, so its accumulated total is shared
            // across all of them.
            Ticketon ticket = new Ticketon();

            string _crearticket;
            string _producto;
            double _valor;
            double _cantidad;

            do
            {
                //Pregunta si se quiere crear el fichero
                Console.WriteLine("Quiere crear un nuevo ticket?");
                _crearticket = Console.ReadLine();

                //Si el usuario decide crear un nuevo ticket
                if (_crearticket != "no")
                {
                    //Ingreso de los datos al fichero
                    Console.WriteLine("Eliga el producto");
                    _producto = Console.ReadLine();
                    Console.WriteLine("Coloque el precio del producto");
                    // TryParse keeps re-prompting until the line parses as a number in the current
                    // culture, so text such as "abc" never reaches the ticket.
                    while (!double.TryParse(Console.ReadLine(), out _valor))
                        Console.WriteLine("Coloque el precio del producto");
                    Console.WriteLine("Coloque la cantidad del producto");
                    while (!double.TryParse(Console.ReadLine(), out _cantidad))
                        Console.WriteLine("Coloque la cantidad del producto");

                    //Se manda a llamar a el metodo de la clase para ingresar el ticket
                    ticket.CrearFichero(_producto, _valor, _cantidad);
                    Console.WriteLine();

                    //Decide si se quiere ingresar nuevos productos
                    do
                    {
                        Console.WriteLine("Quiere agregar otro producto");
                        _crearticket = Console.ReadLine();

                        //De ser asi, procede a llamar a AgregarTextoAfichero
                        if (_crearticket == "si")
                        {
                            Console.WriteLine("Eliga el producto");
                            _producto = Console.ReadLine();
                            Console.WriteLine("Coloque el precio del producto");
                            while (!double.TryParse(Console.ReadLine(), out _valor))
                                Console.WriteLine("Coloque el precio del producto");
                            Console.WriteLine("Coloque la cantidad del producto");
                            while (!double.TryParse(Console.ReadLine(), out _cantidad))
                                Console.WriteLine("Coloque la cantidad del producto");
                            ticket.AgregarTextoAfichero(_producto, _valor, _cantidad);
                        }
                    } while (_crearticket != "no");
                    // The total line is written only after the product loop ends, so it follows
                    // every product line of this ticket.
                    ticket.AgregarTextoAficheroysuma();
                    ticket.LeerDocumento();
                }

                //De lo contrario, sale del ciclo
                else
                {
                    break;
                }
            } while (true);

            do
            {
                Console.WriteLine("Quiere Agregar un producto a el ticket creado anteriormente?");
                Console.WriteLine("NOTA: No Se Adjunta el total anterior");
                _crearticket = Console.ReadLine();
                if (_crearticket != "no")
                {
                    Console.WriteLine("Eliga el producto a agregar");
                    _producto = Console.ReadLine();
                    Console.WriteLine("Coloque el precio del producto a agregar");
                    while (!double.TryParse(Console.ReadLine(), out _valor))
                        Console.WriteLine("Coloque el precio del producto a agregar");
                    Console.WriteLine("Coloque la cantidad del producto a agregar");
                    while (!double.TryParse(Console.ReadLine(), out _cantidad))
                        Console.WriteLine("Coloque la cantidad del producto a agregar");
                    // This appends to the existing file rather than recreating it, so earlier
                    // lines, including the previous total line, stay in place.
                    ticket.AgregarTextoAfichero(_producto, _valor, _cantidad);
                    // A new total line is added after each extra product, so the file can hold
                    // several total lines.
                    ticket.AgregarTextoAficheroysuma();
                    ticket.LeerDocumento();
                }
                else
                {
                    break;
                }
            } while (_crearticket != "no");
            Console.WriteLine("Gracias por su compra :)");
            Console.WriteLine("Ha Salido");
            Console.ReadKey();
        }
    }
}

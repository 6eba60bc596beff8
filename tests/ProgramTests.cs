using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Ticket2Mejorado.Tests
{
    // Runs the built program as its user does: under a pseudo-terminal (Console.ReadKey needs
    // one), in a fresh working folder, with all answers written at once.
    public class ProgramTests
    {
        const string Ruta = @"C:\Users\usuario\Desktop\TareaTikcet\Ticketson2.txt";
        // A key press for Console.ReadKey: sent without a line end, unlike the answers.
        const string Tecla = "x";

        class Corrida
        {
            public string Salida;
            public string Fichero;
            public string[] Lineas;
            public int Codigo;
        }

        static Corrida Ejecutar(string[] respuestas, string ticketPrevio = null)
        {
            string carpeta = Directory.CreateTempSubdirectory("ticket").FullName;
            string fichero = Path.Combine(carpeta, Ruta);
            if (ticketPrevio != null)
                File.WriteAllText(fichero, ticketPrevio);

            string dll = Path.Combine(AppContext.BaseDirectory, "Ticket2Mejorado.dll");
            var inicio = new ProcessStartInfo("script")
            {
                WorkingDirectory = carpeta,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            inicio.ArgumentList.Add("-qec");
            inicio.ArgumentList.Add("dotnet \"" + dll + "\"");
            inicio.ArgumentList.Add("/dev/null");

            using Process proceso = Process.Start(inicio);
            proceso.StandardInput.Write(string.Concat(respuestas.Select(r => r == Tecla ? r : r + "\n")));
            proceso.StandardInput.Close();
            var salida = proceso.StandardOutput.ReadToEndAsync();
            if (!proceso.WaitForExit(60000))
            {
                proceso.Kill(true);
                Assert.Fail("El programa no termino con las respuestas: " + string.Join(" ", respuestas));
            }
            salida.Wait();

            var corrida = new Corrida { Salida = salida.Result.Replace("\r", ""), Fichero = fichero, Codigo = proceso.ExitCode };
            if (File.Exists(fichero))
                corrida.Lineas = File.ReadAllLines(fichero);
            return corrida;
        }

        [Fact]
        public void CreaUnTicketDeVariosProductos()
        {
            // A price or quantity that is no number ("diez", an empty line) is asked for again.
            var corrida = Ejecutar(new[] { "si", "Pan", "diez", "10", "2", "si", "Leche", "3", "", "4", "quizas", "no", Tecla, "no", "no", Tecla });

            Assert.Equal(new[]
            {
                "Pan 10 La cantidad del producto: 2",
                "El total de los producto/s es: 20",
                "Leche 3 La cantidad del producto : 4",
                "El total del producto es: 12",
                "El total de todos los productos es: 32",
            }, corrida.Lineas);
            // "quizas" is neither si nor no, so the question comes once more.
            Assert.Equal(3, corrida.Salida.Split("Quiere agregar otro producto").Length - 1);
        }

        [Fact]
        public void CreaOtroTicketEnLaMismaCorrida()
        {
            var corrida = Ejecutar(new[] { "si", "Pan", "10", "2", "no", Tecla, "si", "Cafe", "3", "1", "no", Tecla, "no", "no", Tecla });

            Assert.Equal(3, corrida.Salida.Split("Quiere crear un nuevo ticket?").Length - 1);
            // The new receipt starts the file afresh, but its grand total carries the first one.
            Assert.Equal(new[]
            {
                "Cafe 3 La cantidad del producto: 1",
                "El total de los producto/s es: 3",
                "El total de todos los productos es: 23",
            }, corrida.Lineas);
        }

        [Fact]
        public void AgregaUnProductoAlTicketAnterior()
        {
            string previo = "Pan 10 La cantidad del producto: 2\nEl total de los producto/s es: 20\nEl total de todos los productos es: 20\n";
            var corrida = Ejecutar(new[] { "no", "si", "Cafe", "tres", "3", "2", Tecla, "no", Tecla }, previo);

            Assert.Equal(new[]
            {
                "Pan 10 La cantidad del producto: 2",
                "El total de los producto/s es: 20",
                "El total de todos los productos es: 20",
                "Cafe 3 La cantidad del producto : 2",
                "El total del producto es: 6",
                "El total de todos los productos es: 6",
            }, corrida.Lineas);
        }

        [Fact]
        public void SaleSinCrearTicket()
        {
            var corrida = Ejecutar(new[] { "no", "no", Tecla });

            Assert.Contains("Gracias por su compra :)\nHa Salido", corrida.Salida);
            Assert.Equal(0, corrida.Codigo);
            Assert.False(File.Exists(corrida.Fichero));
        }

        [Fact]
        public void MuestraElTicketEnLaConsola()
        {
            var corrida = Ejecutar(new[] { "si", "Pan", "10", "2", "no", Tecla, "no", "si", "Te", "3", "2", Tecla, "no", Tecla });

            // Each receipt is shown once finished, then a key is awaited before the next question.
            string recibo = "Pan 10 La cantidad del producto: 2\nEl total de los producto/s es: 20\nEl total de todos los productos es: 20\n";
            Assert.Contains("no\n" + recibo + "\n" + Tecla + "Quiere crear un nuevo ticket?", corrida.Salida);
            // The grand total runs on over the whole run: 20 from the receipt plus 3 x 2.
            Assert.Contains("2\n" + recibo + "Te 3 La cantidad del producto : 2\nEl total del producto es: 6\nEl total de todos los productos es: 26\n\n" + Tecla + "Quiere Agregar", corrida.Salida);
        }
    }
}

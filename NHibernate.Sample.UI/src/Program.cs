using System;

namespace NHibernate.Sample.UI
{
    class Program
    {
        static void Main(string[] args)
        {
            var service = new NHibernate.Sample.Serivce.PersonService();
            NHibernate.Sample.Model.Person per = new NHibernate.Sample.Model.Person();
            // The Id is a string, filled from a new GUID's text, so each run gives the person a
            // different key.
            per.Id = Guid.NewGuid().ToString();
            per.Name = "张三";
            per.Age = 19;
           object obj= service.Save(per);
            Console.WriteLine(obj);
            // Passing true keeps the pressed key from being echoed while the console waits.
            Console.ReadKey(true);
        }
    }
}

// Example caller of 019's data managers. They need SQL Server (fixed in DataManager); the DevDB
// connection string points at this machine, where none runs, so each call reports its error.
using System;
using System.Collections;
using RM.Entities;
using RM.Entities.Data;

namespace RMExample
{
    public static class Program
    {
        public static void Main()
        {
            // The factory is checked before any call, so its state is reported even when every
            // call below fails.
            Console.WriteLine("Session factory: " + (DataManager.SessionFactory == null ? "none (no SQL Server answered)" : "built"));
            Try("SetupDB", () => { new DataManager().SetupDB(); return "schema created"; });
            Try("CandidateManager.GetAll", () => new CandidateManager().GetAll());
            Try("CandidateManager.GetAllBySearch(\"A\")", () => new CandidateManager().GetAllBySearch("A"));
            Try("QuestionManager.GetAll", () => new QuestionManager().GetAll());
            Try("QuestionManager.GetById<Question>(1)", () => new QuestionManager().GetById<Question>(1));
            var question = new Question { Name = "Sort a list", Language = "C#", Technology = ".NET", Experience = 2 };
            // question.Id is read only after Save returns, so it shows any id that Save assigned.
            Try("QuestionManager.Save", () => { new QuestionManager().Save(question); return "saved as " + question.Id; });
            // Update reuses the same question object, so it acts on the row from the previous line
            // if that save succeeded.
            Try("QuestionManager.Update", () => { new QuestionManager().Update(question); return "updated"; });
        }

        /// <summary>
        /// Each call runs inside its own try block, so one failure does not stop the calls after
        /// it.
        /// </summary>
        private static void Try(string call, Func<object> run)
        {
            try
            {
                var result = run();
                // A collection prints as a count and null prints as "nothing": a GetAll returning
                // three items gives "CandidateManager.GetAll: 3 row(s)".
                Console.WriteLine(call + ": " + (result is ICollection list ? list.Count + " row(s)" : result ?? "nothing"));
            }
            catch (Exception e)
            {
                while (e.InnerException != null) e = e.InnerException;
                // The innermost exception is shown because the root cause is usually wrapped by
                // outer exceptions.
                Console.WriteLine(call + " failed: " + e.GetType().Name + ": " + e.Message);
            }
        }
    }
}

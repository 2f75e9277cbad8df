// Stand-in for the Telvovio platform's service responses (Telvovio.General.ApplicationInterface).
using System;
using System.Collections.Generic;

namespace Telvovio.General.ApplicationInterface
{
    public class GServiceResponse<T>
    {
        public T Data { get; set; }
    }

    public class GCommonReturnDto
    {
        public bool ok { get; set; }
        public GString hlas { get; set; } = "";
        public GString hlavicka { get; set; } = "";
    }

    public class GServiceGroupResponse<T>
    {
        public List<GServiceGroupItem<T>> Items { get; } = new List<GServiceGroupItem<T>>();

        public void AddSuccess(T item, GString message) => Add(item, "success", message);

        public void AddWarning(T item, GString message) => Add(item, "warning", message);

        public void AddError(T item, GString message) => Add(item, "error", message);

        public void AddError(T item, Exception exc) => Add(item, "error", exc.Message);

        private void Add(T item, string status, GString message) =>
            Items.Add(new GServiceGroupItem<T> { Item = item, Status = status, Message = message });
    }

    public class GServiceGroupItem<T>
    {
        public T Item { get; set; }
        public string Status { get; set; }
        public GString Message { get; set; }
    }
}

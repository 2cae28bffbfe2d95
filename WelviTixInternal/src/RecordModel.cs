using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Xml.Linq;

/// <summary>
/// A native object that is a record: its id and audit fields, which its XML carries as attributes
/// and its row (Themes or MediaResources) as columns.
/// </summary>
internal abstract class RecordModel : NativeModel
{
    internal int Id = -1, CreatedBy = -1, UpdatedBy = -1, DeletedBy = -1;
    internal bool IsDeleted;
    internal DateTime CreatedAt, UpdatedAt, DeletedAt;

    /// <summary>
    /// Stamps the user before a save; a new record (id -1) gets an id and its creation fields.
    /// </summary>
    internal void Stamp(int userId, Func<int> nextId)
    {
        Stamp(ref Id, ref CreatedBy, ref CreatedAt, ref UpdatedBy, ref UpdatedAt, userId, nextId);
    }

    /// <summary>
    /// Stamps the user: on the creation fields the first time, on the update fields every time,
    /// and on the deletion fields as the deleted flag stands.
    /// </summary>
    internal void Stamp(int userId)
    {
        DateTime now = DateTime.Now;
        if (CreatedAt == default(DateTime))
        {
            CreatedBy = userId;
            CreatedAt = now;
        }
        UpdatedBy = userId;
        UpdatedAt = now;
        if (!IsDeleted)
        {
            DeletedBy = -1;
            DeletedAt = default(DateTime);
        }
        else if (DeletedAt == default(DateTime))
        {
            DeletedBy = userId;
            DeletedAt = now;
        }
    }

    internal void SetDeleted(bool deleted, int userId)
    {
        SetDeleted(ref IsDeleted, ref DeletedBy, ref DeletedAt, deleted, userId);
    }

    internal List<XAttribute> RecordAttributes()
    {
        return Audit(Id, CreatedBy, CreatedAt, UpdatedBy, UpdatedAt, IsDeleted, DeletedBy, DeletedAt);
    }

    internal void ReadRecord(XElement record)
    {
        ReadAudit(record, ref Id, ref CreatedBy, ref CreatedAt, ref UpdatedBy, ref UpdatedAt, ref IsDeleted, ref DeletedBy, ref DeletedAt);
    }

    internal void SaveRow(OdbcConnection db, string table, int? kind, XElement body)
    {
        RecordTable.Save(db, table, kind, Id, CreatedBy, CreatedAt, UpdatedBy, UpdatedAt, IsDeleted, DeletedBy, DeletedAt, body.ToString());
    }

    // The same for a record whose fields lie elsewhere (the theme block).

    internal static void Stamp(ref int id, ref int createdBy, ref DateTime createdAt, ref int updatedBy, ref DateTime updatedAt, int userId, Func<int> nextId)
    {
        DateTime now = DateTime.Now;
        if (id < 0)
        {
            id = nextId();
            createdBy = userId;
            createdAt = now;
        }
        updatedBy = userId;
        updatedAt = now;
    }

    internal static void SetDeleted(ref bool isDeleted, ref int deletedBy, ref DateTime deletedAt, bool deleted, int userId)
    {
        isDeleted = deleted;
        deletedBy = deleted ? userId : -1;
        deletedAt = deleted ? DateTime.Now : default(DateTime);
    }

    /// <summary>
    /// The id and audit attributes; the deletion ones only for a deleted record.
    /// </summary>
    internal static List<XAttribute> Audit(int id, int createdBy, DateTime createdAt, int updatedBy, DateTime updatedAt, bool isDeleted, int deletedBy, DateTime deletedAt)
    {
        List<XAttribute> audit = new List<XAttribute> { new XAttribute("Id", id), new XAttribute("CreatedBy", createdBy), new XAttribute("CreatedAt", createdAt), new XAttribute("UpdatedBy", updatedBy), new XAttribute("UpdatedAt", updatedAt) };
        if (isDeleted)
            audit.AddRange(new[] { new XAttribute("DeletedBy", deletedBy), new XAttribute("DeletedAt", deletedAt) });
        return audit;
    }

    internal static void ReadAudit(XElement record, ref int id, ref int createdBy, ref DateTime createdAt, ref int updatedBy, ref DateTime updatedAt, ref bool isDeleted, ref int deletedBy, ref DateTime deletedAt)
    {
        id = (int)record.Attribute("Id");
        createdBy = (int)record.Attribute("CreatedBy");
        createdAt = (DateTime)record.Attribute("CreatedAt");
        updatedBy = (int)record.Attribute("UpdatedBy");
        updatedAt = (DateTime)record.Attribute("UpdatedAt");
        isDeleted = record.Attribute("DeletedAt") != null;
        deletedBy = (int?)record.Attribute("DeletedBy") ?? -1;
        deletedAt = (DateTime?)record.Attribute("DeletedAt") ?? default(DateTime);
    }
}

/// <summary>
/// The rows of Themes and MediaResources: the audit columns and the entity's XML as Body, with
/// the base media type as Kind in MediaResources.
/// </summary>
internal static class RecordTable
{
    internal static int NextId(OdbcConnection db, string table)
    {
        using (OdbcCommand command = QuestionnaireModel.Command(db, "SELECT COALESCE(MAX(Id), 0) + 1 FROM " + table))
            return Convert.ToInt32(command.ExecuteScalar());
    }

    internal static void Save(OdbcConnection db, string table, int? kind, int id, int createdBy, DateTime createdAt, int updatedBy, DateTime updatedAt, bool isDeleted, int deletedBy, DateTime deletedAt, string body)
    {
        List<string> columns = new List<string> { "CreatedBy", "CreatedAt", "UpdatedBy", "UpdatedAt", "DeletedBy", "DeletedAt", "Body" };
        List<object> values = new List<object> { createdBy, createdAt, updatedBy, updatedAt, isDeleted ? deletedBy : DBNull.Value, isDeleted ? deletedAt : DBNull.Value, body };
        if (kind != null)
        {
            columns.Insert(0, "Kind");
            values.Insert(0, kind);
        }
        values.Add(id);
        using (OdbcCommand update = QuestionnaireModel.Command(db, "UPDATE " + table + " SET " + string.Join(", ", columns.Select(x => x + " = ?")) + " WHERE Id = ?", values.ToArray()))
        {
            if (update.ExecuteNonQuery() > 0)
                return;
        }
        using (OdbcCommand insert = QuestionnaireModel.Command(db, "INSERT INTO " + table + " (" + string.Join(", ", columns) + ", Id) VALUES (" + string.Join(", ", values.Select(x => "?")) + ")", values.ToArray()))
            insert.ExecuteNonQuery();
    }

    /// <summary>
    /// The Body of the row with that id (and kind), or null when there is none.
    /// </summary>
    internal static XElement Load(OdbcConnection db, string table, int? kind, int id)
    {
        using (OdbcCommand command = QuestionnaireModel.Command(db, "SELECT Body FROM " + table + " WHERE Id = ?" + (kind == null ? "" : " AND Kind = ?"), new object[] { id, kind }.Where(x => x != null).ToArray()))
        {
            object body = command.ExecuteScalar();
            return body == null ? null : QuestionnaireModel.ParseXml((string)body);
        }
    }

    /// <summary>
    /// The ids of the rows (of that kind), in order.
    /// </summary>
    internal static List<int> Ids(OdbcConnection db, string table, int? kind)
    {
        List<int> ids = new List<int>();
        using (OdbcCommand command = QuestionnaireModel.Command(db, "SELECT Id FROM " + table + (kind == null ? "" : " WHERE Kind = ?") + " ORDER BY Id", new object[] { kind }.Where(x => x != null).ToArray()))
        using (OdbcDataReader reader = command.ExecuteReader())
        {
            while (reader.Read())
                ids.Add(Convert.ToInt32(reader[0]));
        }
        return ids;
    }
}

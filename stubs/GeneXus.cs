// Stand-in for the GeneXus .NET runtime (no registry serves it): the members this program calls, running its SQL Server statements on SQLite.
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using Microsoft.Data.Sqlite;
namespace GeneXus.Application {
	public interface IGxContext { SqliteConnection Connection { get; } }
	public class GxContext : IGxContext {
		public SqliteConnection Connection { get; } = new SqliteConnection("Data Source=" + (Environment.GetEnvironmentVariable("GX_DATASOURCE") ?? "Enterprise.db"));
		public GxContext( ) { Connection.Open(); }
	}
}
namespace GeneXus.Http {
	public class GXHttpHandler { protected GeneXus.Application.IGxContext context; }
}
namespace GeneXus.Utils {
	public interface IGxSilentTrn { }
}
namespace GeneXus.Data {
	public static class GxErrorMask { public const int GX_NOMASK = 0, GX_MASKLOOPLOCK = 1; }
	public static class GxCacheFrequency { public const int OFF = 0; }
}
namespace GeneXus.Data.NTier {
	using GeneXus.Application;
	public interface ICursor { ADO.CursorDef Def { get; } }
	public interface IFieldGetter {
		SqliteDataReader rslt { get; }
		bool wasNull( int i ) => rslt.IsDBNull(i - 1);
		short getShort( int i ) => wasNull(i) ? (short)0 : rslt.GetInt16(i - 1);
		long getLong( int i ) => wasNull(i) ? 0 : rslt.GetInt64(i - 1);
		decimal getDecimal( int i ) => wasNull(i) ? 0 : rslt.GetDecimal(i - 1);
		string getVarchar( int i ) => wasNull(i) ? "" : rslt.GetString(i - 1);
		string getLongVarchar( int i ) => getVarchar(i);
		string getString( int i, int size ) => getVarchar(i).PadRight(size);
		DateTime getGXDate( int i ) => getGXDateTime(i).Date;
		DateTime getGXDateTime( int i ) => wasNull(i) ? DateTime.MinValue : DateTime.Parse(rslt.GetString(i - 1), CultureInfo.InvariantCulture);
	}
	public interface IFieldSetter { void SetParameter( int i, Object value ); void setNull( int i, SqlDbType type ); }
	public interface IDataStoreHelper {
		ICursor[] getCursors( );
		Object[] getDynamicStatement( int cursor, IGxContext context, Object[] dynConstraints );
		void getResults( int cursor, IFieldGetter rslt, Object[] buf );
		void setParameters( int cursor, IFieldSetter stmt, Object[] parms );
	}
	public class DataStoreHelperBase {
		public virtual Object[] getDynamicStatement( int cursor, IGxContext context, Object[] dynConstraints ) => null;
	}
	public interface IDataStoreProvider {
		void dynParam( int cursor, Object[] dynConstraints ); void execute( int cursor, Object[] parms ); void readNext( int cursor ); int getStatus( int cursor ); void close( int cursor );
	}
	// Runs the helper's cursors on the context's connection; status 101: no row is left.
	public class DataStoreProvider : IDataStoreProvider, IFieldGetter, IFieldSetter {
		IGxContext context; IDataStoreHelper helper; Object[][] buffers; ICursor[] cursors; Object[][] dyn; SqliteDataReader[] readers;
		public SqliteDataReader rslt { get; set; }
		SqliteCommand cmd; Object[] prms;
		public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
		{
			this.context = context; this.helper = helper; this.buffers = buffers; cursors = helper.getCursors();
			dyn = new Object[cursors.Length][]; readers = new SqliteDataReader[cursors.Length];
		}
		public void dynParam( int cursor, Object[] dynConstraints ) { dyn[cursor] = dynConstraints; }
		public void execute( int cursor, Object[] parms )
		{
			close(cursor);
			string sql = cursors[cursor].Def.Stmt; prms = cursors[cursor].Def.Parms;
			if ( dyn[cursor] != null )
			{
				Object[] dynStmt = helper.getDynamicStatement(cursor, context, dyn[cursor]);
				short[] indicators = (short[])dynStmt[1];
				sql = (string)dynStmt[0]; prms = prms.Where((p, i) => indicators[i] == 0).ToArray();
				parms = indicators.Cast<Object>().Concat(parms).ToArray();
			}
			cmd = context.Connection.CreateCommand();
			// SQLite accepts no table hints, so the UPDLOCK hint is removed and no update lock is
			// taken here. The GeneXus runtime sends the statement with the hint to SQL Server,
			// which then holds update locks on the rows it reads.
			cmd.CommandText = sql.Replace(" WITH (UPDLOCK)", "");
			helper.setParameters(cursor, this, parms);
			if ( cursors[cursor] is ADO.ForEachCursor )
			{
				readers[cursor] = cmd.ExecuteReader(); readNext(cursor);
			}
			else
				cmd.ExecuteNonQuery();
		}
		public void readNext( int cursor )
		{
			rslt = readers[cursor];
			if ( rslt.Read() ) helper.getResults(cursor, this, buffers[cursor]); else close(cursor);
		}
		public int getStatus( int cursor ) => readers[cursor] == null ? 101 : 0;
		public void close( int cursor ) { readers[cursor]?.Dispose(); readers[cursor] = null; }
		public void SetParameter( int i, Object value )
		{
			// Dates are bound as text, with the date alone when the time is midnight, so
			// 2024-01-15 matches the stored '2024-01-15'. The GeneXus runtime binds them to SQL
			// Server as DateTime values.
			if ( value is DateTime d ) value = d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			cmd.Parameters.AddWithValue((string)((Object[])prms[i - 1])[0], value);
		}
		public void setNull( int i, SqlDbType type ) { SetParameter(i, DBNull.Value); }
	}
}
namespace GeneXus.Data.NTier.ADO {
	public class CursorDef {
		public string Stmt; public Object[] Parms;
		public CursorDef( string name, string stmt, bool hasOutput, int errMask, bool hold, IDataStoreHelper parent, Object[] parms, int fetchSize, int cacheFrequency, bool b1, bool b2 ) : this(name, stmt, errMask, parms) { }
		public CursorDef( string name, string stmt, int errMask, Object[] parms ) { Stmt = stmt; Parms = parms; }
	}
	public class ForEachCursor( CursorDef def ) : ICursor { public CursorDef Def => def; }
	public class UpdateCursor( CursorDef def ) : ICursor { public CursorDef Def => def; }
}

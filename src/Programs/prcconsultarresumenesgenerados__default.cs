/*
 * Supplies the SQL Server statements, parameter binding and row reading for a procedure that works
 * on unsent rows of ResumenPendienteHistorico, those with ResumenHistoricoEnviadoDgi = 0. It
 * defines four cursors. Cursors 0 and 2 are SELECTs taken WITH (UPDLOCK) whose SQL is assembled at
 * run time by the conditional builders. Cursors 1 and 3 are UPDATEs keyed on EmpresaId,
 * ResumenPendienteFecha and ResumenHisoricoSecuencia. Each builder returns its SQL together with a
 * flag array, and setParameters reads those flags back so that only the filters actually present
 * get bound, in the same positional order.
 */
using System;
using System.Data;
using GeneXus.Data;
using GeneXus.Data.NTier;
namespace GeneXus.Programs {
	public class prcconsultarresumenesgenerados__default : GeneXus.Data.NTier.DataStoreHelperBase, GeneXus.Data.NTier.IDataStoreHelper {
		/// <summary>
		/// Built once by cursorDefinitions and shared by every instance; each index is the cursor
		/// number used in the switches below.
		/// </summary>
		private static GeneXus.Data.NTier.ADO.CursorDef[] def;
		/// <summary>
		/// Builds the SELECT for cursor 0 and returns { sql, flags }. A zero company id,
		/// DateTime.MinValue date or zero sequence means "no filter", so that clause is left out
		/// and its flag is set. The A-prefixed arguments are accepted but not used.
		/// </summary>
		protected  Object[] conditional_P004W2(GeneXus.Application.IGxContext context, long AV21ParmEmpresaId ,
																		   DateTime AV23parmResumenPendienteFecha ,
																		   short AV22parmResumenHisoricoSecuencia ,
																		   long A1EmpresaId ,
																		   DateTime A212ResumenPendienteFecha ,
																		   short A215ResumenHisoricoSecuencia ,
																		   short A218ResumenHistoricoEnviadoDgi )
		{
			string sWhereString = "" ;
			string scmdbuf;
			// Slot 0 is company, 1 is date, 2 is sequence; 1 means the filter was omitted, 0 means
			// it is in the SQL.
			short[] BuildDynWhereIndicator = new short[3];
			scmdbuf = "SELECT [ResumenHisoricoSecuencia], [ResumenPendienteFecha], [EmpresaId], [ResumenHistoricoEnviadoDgi], [ResumenHistoricoEstado] FROM [Res"
			+"umenPendienteHistorico] WITH (UPDLOCK)" ;
			// The fixed condition is always present, so every optional clause can simply start
			// with " and".
			scmdbuf = scmdbuf + " WHERE ([ResumenHistoricoEnviadoDgi] = 0)";
			// Example: company 5, date MinValue, sequence 3 gives " and ([EmpresaId] =
			// @AV21ParmEmpresaId) and ([ResumenHisoricoSecuencia] =
			// @AV22parmResumenHisoricoSecuencia)" with flags {0,1,0}.
			if ( ! (0L==AV21ParmEmpresaId) )
			{
				sWhereString = sWhereString + " and ([EmpresaId] = @AV21ParmEmpresaId)";
			}
			else
			{
				BuildDynWhereIndicator[0] = 1;
			}
			if ( ! (DateTime.MinValue==AV23parmResumenPendienteFecha) )
			{
				sWhereString = sWhereString + " and ([ResumenPendienteFecha] = @AV23parmResumenPendienteFecha)";
			}
			else
			{
				BuildDynWhereIndicator[1] = 1;
			}
			if ( ! (0==AV22parmResumenHisoricoSecuencia) )
			{
				sWhereString = sWhereString + " and ([ResumenHisoricoSecuencia] = @AV22parmResumenHisoricoSecuencia)";
			}
			else
			{
				BuildDynWhereIndicator[2] = 1;
			}
			scmdbuf = scmdbuf + sWhereString;
			// Ordering on the already fixed ResumenHistoricoEnviadoDgi leaves the effective order
			// by ResumenPendienteFecha.
			scmdbuf = scmdbuf + " ORDER BY [ResumenHistoricoEnviadoDgi], [ResumenPendienteFecha]" ;
			return new Object[] {scmdbuf,BuildDynWhereIndicator} ;
		}

		/// <summary>
		/// Same filtering scheme as conditional_P004W2, for cursor 2, but it also fixes
		/// ResumenHistoricoEstado to 'FC' and selects the web-service error and response columns.
		/// </summary>
		protected  Object[] conditional_P004W4(GeneXus.Application.IGxContext context, long AV21ParmEmpresaId ,
																		   DateTime AV23parmResumenPendienteFecha ,
																		   short AV22parmResumenHisoricoSecuencia ,
																		   long A1EmpresaId ,
																		   DateTime A212ResumenPendienteFecha ,
																		   short A215ResumenHisoricoSecuencia ,
																		   string A217ResumenHistoricoEstado ,
																		   short A218ResumenHistoricoEnviadoDgi )
		{
			string sWhereString = "" ;
			string scmdbuf;
			short[] BuildDynWhereIndicator = new short[3];
			scmdbuf = "SELECT [ResumenHistoricoEstado], [ResumenHisoricoSecuencia], [ResumenPendienteFecha], [EmpresaId], [ResumenHistoricoEnviadoDgi], [ResumenH"
			+"istoricoWSError], [ResumenHistoricoWSRespuesta], [ResumenHistoricoWSRespuestaCon] FROM [ResumenPendienteHistori"
			+"co] WITH (UPDLOCK)" ;
			scmdbuf = scmdbuf + " WHERE ([ResumenHistoricoEnviadoDgi] = 0)";
			scmdbuf = scmdbuf + " and ([ResumenHistoricoEstado] = 'FC')";
			if ( ! (0L==AV21ParmEmpresaId) )
			{
				sWhereString = sWhereString + " and ([EmpresaId] = @AV21ParmEmpresaId)";
			}
			else
			{
				BuildDynWhereIndicator[0] = 1;
			}
			if ( ! (DateTime.MinValue==AV23parmResumenPendienteFecha) )
			{
				sWhereString = sWhereString + " and ([ResumenPendienteFecha] = @AV23parmResumenPendienteFecha)";
			}
			else
			{
				BuildDynWhereIndicator[1] = 1;
			}
			if ( ! (0==AV22parmResumenHisoricoSecuencia) )
			{
				sWhereString = sWhereString + " and ([ResumenHisoricoSecuencia] = @AV22parmResumenHisoricoSecuencia)";
			}
			else
			{
				BuildDynWhereIndicator[2] = 1;
			}
			scmdbuf = scmdbuf + sWhereString;
			scmdbuf = scmdbuf + " ORDER BY [ResumenHistoricoEnviadoDgi], [ResumenPendienteFecha]" ;
			return new Object[] {scmdbuf,BuildDynWhereIndicator} ;
		}

		/// <summary>
		/// Only cursors 0 and 2 have run-time SQL. The casts require exactly these boxed types in
		/// this order, so a boxed int where a long is expected throws InvalidCastException.
		/// </summary>
		public override  Object[] getDynamicStatement(int cursor, GeneXus.Application.IGxContext context, Object[] dynConstraints )
		{
			switch ( cursor )
			{
		          case 0 :
		                    return conditional_P004W2(context, (long)dynConstraints[0] , (DateTime)dynConstraints[1] , (short)dynConstraints[2] , (long)dynConstraints[3] , (DateTime)dynConstraints[4] , (short)dynConstraints[5] , (short)dynConstraints[6] );
		          case 2 :
		                    return conditional_P004W4(context, (long)dynConstraints[0] , (DateTime)dynConstraints[1] , (short)dynConstraints[2] , (long)dynConstraints[3] , (DateTime)dynConstraints[4] , (short)dynConstraints[5] , (string)dynConstraints[6] , (short)dynConstraints[7] );
			}
			// The UPDATE cursors 1 and 3 have fixed text and fall through to the base
			// implementation.
			return base.getDynamicStatement(cursor, context, dynConstraints);
		}

		/// <summary>
		/// The array order must match the cursor numbers: ForEach cursors at 0 and 2, Update
		/// cursors at 1 and 3.
		/// </summary>
		public  GeneXus.Data.NTier.ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new GeneXus.Data.NTier.ICursor[] {
					new GeneXus.Data.NTier.ADO.ForEachCursor(def[0])
					,new GeneXus.Data.NTier.ADO.UpdateCursor(def[1])
					,new GeneXus.Data.NTier.ADO.ForEachCursor(def[2])
					,new GeneXus.Data.NTier.ADO.UpdateCursor(def[3])
			};
		}

		private  void cursorDefinitions( )
		{
			// Only the first call fills def; later calls reuse the cached definitions.
			if ( def == null )
			{
				 Object[] prmP004W2;
				 Object[] prmP004W3;
				 Object[] prmP004W4;
				 Object[] prmP004W5;
				// Each entry is name, SqlDbType, size, scale; the order matches the positions
				// bound for cursor 1 in setParameters.
				prmP004W3 = new Object[] {
				new Object[] {"@ResumenHistoricoEstado",SqlDbType.Char,2,0} ,
				new Object[] {"@EmpresaId",SqlDbType.Decimal,18,0} ,
				new Object[] {"@ResumenPendienteFecha",SqlDbType.DateTime,8,0} ,
				new Object[] {"@ResumenHisoricoSecuencia",SqlDbType.SmallInt,4,0}
				} ;
				prmP004W5 = new Object[] {
				new Object[] {"@ResumenHistoricoEstado",SqlDbType.Char,2,0} ,
				new Object[] {"@ResumenHistoricoEnviadoDgi",SqlDbType.SmallInt,4,0} ,
				new Object[] {"@ResumenHistoricoWSError",SqlDbType.VarChar,2000,0} ,
				new Object[] {"@ResumenHistoricoWSRespuesta",SqlDbType.Text,2097152,0} ,
				new Object[] {"@ResumenHistoricoWSRespuestaCon",SqlDbType.Text,2097152,0} ,
				new Object[] {"@EmpresaId",SqlDbType.Decimal,18,0} ,
				new Object[] {"@ResumenPendienteFecha",SqlDbType.DateTime,8,0} ,
				new Object[] {"@ResumenHisoricoSecuencia",SqlDbType.SmallInt,4,0}
				} ;
				// Lists all three optional parameters, though setParameters binds only those whose
				// filter made it into the SQL, by position.
				prmP004W2 = new Object[] {
				new Object[] {"@AV21ParmEmpresaId",SqlDbType.Decimal,18,0} ,
				new Object[] {"@AV23parmResumenPendienteFecha",SqlDbType.DateTime,8,0} ,
				new Object[] {"@AV22parmResumenHisoricoSecuencia",SqlDbType.SmallInt,4,0}
				} ;
				prmP004W4 = new Object[] {
				new Object[] {"@AV21ParmEmpresaId",SqlDbType.Decimal,18,0} ,
				new Object[] {"@AV23parmResumenPendienteFecha",SqlDbType.DateTime,8,0} ,
				new Object[] {"@AV22parmResumenHisoricoSecuencia",SqlDbType.SmallInt,4,0}
				} ;
				// The "scmdbuf" text marks cursors 0 and 2 as dynamic, with this helper supplying
				// their SQL.
				def= new GeneXus.Data.NTier.ADO.CursorDef[] {
					new GeneXus.Data.NTier.ADO.CursorDef("P004W2", "scmdbuf", true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP004W2, 1,GxCacheFrequency.OFF ,true,false )
					,new GeneXus.Data.NTier.ADO.CursorDef("P004W3", "UPDATE [ResumenPendienteHistorico] SET [ResumenHistoricoEstado]=@ResumenHistoricoEstado  WHERE [EmpresaId] = @EmpresaId AND [ResumenPendienteFecha] = @ResumenPendienteFecha AND [ResumenHisoricoSecuencia] = @ResumenHisoricoSecuencia", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP004W3)
					,new GeneXus.Data.NTier.ADO.CursorDef("P004W4", "scmdbuf", true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP004W4, 1,GxCacheFrequency.OFF ,true,false )
					,new GeneXus.Data.NTier.ADO.CursorDef("P004W5", "UPDATE [ResumenPendienteHistorico] SET [ResumenHistoricoEstado]=@ResumenHistoricoEstado, [ResumenHistoricoEnviadoDgi]=@ResumenHistoricoEnviadoDgi, [ResumenHistoricoWSError]=@ResumenHistoricoWSError, [ResumenHistoricoWSRespuesta]=@ResumenHistoricoWSRespuesta, [ResumenHistoricoWSRespuestaCon]=@ResumenHistoricoWSRespuestaCon  WHERE [EmpresaId] = @EmpresaId AND [ResumenPendienteFecha] = @ResumenPendienteFecha AND [ResumenHisoricoSecuencia] = @ResumenHisoricoSecuencia", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP004W5)
			};
			}
		}

		public  void getResults( int cursor ,
                                    GeneXus.Data.NTier.IFieldGetter rslt ,
                                    Object[] buf )
		{
			switch ( cursor )
			{
					// Column numbers are 1-based and follow the SELECT list order of
					// conditional_P004W2; buf[5] records whether ResumenHistoricoEstado was NULL.
					case 0 :
						((short[]) buf[0])[0] = rslt.getShort(1);
						((DateTime[]) buf[1])[0] = rslt.getGXDate(2);
						((long[]) buf[2])[0] = rslt.getLong(3);
						((short[]) buf[3])[0] = rslt.getShort(4);
						((string[]) buf[4])[0] = rslt.getString(5, 2);
						((bool[]) buf[5])[0] = rslt.wasNull(5);
						break;
					// Follows the different column order of conditional_P004W4, where estado comes
					// first; columns 7 and 8 are long text.
					case 2 :
						((string[]) buf[0])[0] = rslt.getString(1, 2);
						((bool[]) buf[1])[0] = rslt.wasNull(1);
						((short[]) buf[2])[0] = rslt.getShort(2);
						((DateTime[]) buf[3])[0] = rslt.getGXDate(3);
						((long[]) buf[4])[0] = rslt.getLong(4);
						((short[]) buf[5])[0] = rslt.getShort(5);
						((string[]) buf[6])[0] = rslt.getVarchar(6);
						((string[]) buf[7])[0] = rslt.getLongVarchar(7);
						((string[]) buf[8])[0] = rslt.getLongVarchar(8);
						break;
			}
		}

		public  void setParameters( int cursor ,
                                           GeneXus.Data.NTier.IFieldSetter stmt ,
                                           Object[] parms )
		{
			short sIdx;
			switch ( cursor )
			{
					// parms[0..2] are the omitted-filter flags and parms[3..5] are the values.
					// With flags {0,1,0}, position 1 gets the company and position 2 gets the
					// sequence, matching the SQL built above.
					case 0 :
						sIdx = 0;
						if ( (short)parms[0] == 0 )
						{
						sIdx = (short)(sIdx+1);
						stmt.SetParameter(sIdx, (long)parms[3]);
						}
						if ( (short)parms[1] == 0 )
						{
						sIdx = (short)(sIdx+1);
						stmt.SetParameter(sIdx, (DateTime)parms[4]);
						}
						if ( (short)parms[2] == 0 )
						{
						sIdx = (short)(sIdx+1);
						stmt.SetParameter(sIdx, (short)parms[5]);
						}
						break;
					// parms[0] is the null flag for estado; when it is true, position 1 is set to
					// NULL and parms[1] is ignored. Positions 2 to 4 are the row key.
					case 1 :
						if ( (bool)parms[0] )
						{
							stmt.setNull( 1 , SqlDbType.Char );
						}
						else
						{
							stmt.SetParameter(1, (string)parms[1]);
						}
						stmt.SetParameter(2, (long)parms[2]);
						stmt.SetParameter(3, (DateTime)parms[3]);
						stmt.SetParameter(4, (short)parms[4]);
						break;
					// Same positional binding as cursor 0, since conditional_P004W4 adds its
					// optional clauses in the same order.
					case 2 :
						sIdx = 0;
						if ( (short)parms[0] == 0 )
						{
						sIdx = (short)(sIdx+1);
						stmt.SetParameter(sIdx, (long)parms[3]);
						}
						if ( (short)parms[1] == 0 )
						{
						sIdx = (short)(sIdx+1);
						stmt.SetParameter(sIdx, (DateTime)parms[4]);
						}
						if ( (short)parms[2] == 0 )
						{
						sIdx = (short)(sIdx+1);
						stmt.SetParameter(sIdx, (short)parms[5]);
						}
						break;
					// Binds the eight values in the order of prmP004W5: estado with its null flag,
					// the sent flag, the error and both responses, then the three key columns.
					case 3 :
						if ( (bool)parms[0] )
						{
							stmt.setNull( 1 , SqlDbType.Char );
						}
						else
						{
							stmt.SetParameter(1, (string)parms[1]);
						}
						stmt.SetParameter(2, (short)parms[2]);
						stmt.SetParameter(3, (string)parms[3]);
						stmt.SetParameter(4, (string)parms[4]);
						stmt.SetParameter(5, (string)parms[5]);
						stmt.SetParameter(6, (long)parms[6]);
						stmt.SetParameter(7, (DateTime)parms[7]);
						stmt.SetParameter(8, (short)parms[8]);
						break;
			}
		}

	}

}

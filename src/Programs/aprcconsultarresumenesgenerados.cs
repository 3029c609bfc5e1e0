/*
 * Updates ResumenPendienteHistorico rows in two passes, filtered by a company id, a date and a
 * sequence number taken from the command line or passed to execute. Pass one reads matching rows
 * through cursor 0 and writes state "FC" to each through cursor 1. Pass two reads rows through
 * cursor 2 and writes EnviadoDgi 1 through cursor 3, copying back the other fields it just read.
 * The A* fields hold the current row in both passes, and the one-element P004W* arrays registered
 * in the constructor receive each fetched row.
 */
using System;
using System.Globalization;
using GeneXus.Application;
using GeneXus.Data.NTier;
namespace GeneXus.Programs {
	public class aprcconsultarresumenesgenerados
	{
		public static int Main( string[] args )
		{
			// The three padding strings make parms[0..2] exist for any argument count. A missing
			// or unparsable argument leaves 0, DateTime.MinValue or 0, and JobTests expects those
			// values to apply no filter.
			string[] parms = [.. args, "", "", ""];
			long.TryParse(parms[0], out long AV21ParmEmpresaId);
			DateTime.TryParse(parms[1], CultureInfo.InvariantCulture, out DateTime AV23parmResumenPendienteFecha);
			short.TryParse(parms[2], out short AV22parmResumenHisoricoSecuencia);
			new aprcconsultarresumenesgenerados(new GxContext()).execute(AV21ParmEmpresaId, AV23parmResumenPendienteFecha, AV22parmResumenHisoricoSecuencia);
			return 0;
		}

		public aprcconsultarresumenesgenerados( IGxContext context )
		{
			// The outer index is the cursor number. Entry 0 is filled by pass one's read, entry 1
			// is empty because its update returns nothing, and entry 2 is filled by pass two's
			// read. The helper writes element [0] of these arrays on each fetch.
			pr_default = new DataStoreProvider(context, new prcconsultarresumenesgenerados__default(),
				new Object[][] {
				new Object[] {P004W2_A215ResumenHisoricoSecuencia, P004W2_A212ResumenPendienteFecha, P004W2_A1EmpresaId, P004W2_A218ResumenHistoricoEnviadoDgi, P004W2_A217ResumenHistoricoEstado, P004W2_n217ResumenHistoricoEstado}
				, new Object[] {}
				, new Object[] {P004W4_A217ResumenHistoricoEstado, P004W4_n217ResumenHistoricoEstado, P004W4_A215ResumenHisoricoSecuencia, P004W4_A212ResumenPendienteFecha, P004W4_A1EmpresaId, P004W4_A218ResumenHistoricoEnviadoDgi, P004W4_A219ResumenHistoricoWSError, P004W4_A220ResumenHistoricoWSRespuesta, P004W4_A221ResumenHistoricoWSRespuestaCon}
				}
			);
		}

		public void execute( long AV21ParmEmpresaId, DateTime AV23parmResumenPendienteFecha, short AV22parmResumenHisoricoSecuencia )
		{
			pr_default.dynParam(0, new Object[] {AV21ParmEmpresaId, AV23parmResumenPendienteFecha, AV22parmResumenHisoricoSecuencia, A1EmpresaId, A212ResumenPendienteFecha, A215ResumenHisoricoSecuencia, A218ResumenHistoricoEnviadoDgi});
			/* Using cursor P004W2 */
			pr_default.execute(0, new Object[] {AV21ParmEmpresaId, AV23parmResumenPendienteFecha, AV22parmResumenHisoricoSecuencia});
			// execute leaves the first row in the buffers, and status 101 means no row is left, so
			// an empty result skips the body.
			while ( (pr_default.getStatus(0) != 101) )
			{
				A215ResumenHisoricoSecuencia = P004W2_A215ResumenHisoricoSecuencia[0];
				A212ResumenPendienteFecha = P004W2_A212ResumenPendienteFecha[0];
				A1EmpresaId = P004W2_A1EmpresaId[0];
				// Cursor 1 takes the null flag before the value, then the three key fields last to
				// find the row. Clearing the flag marks the state as a real value rather than
				// null.
				A217ResumenHistoricoEstado = "FC";
				n217ResumenHistoricoEstado = false;
				/* Using cursor P004W3 */
				pr_default.execute(1, new Object[] {n217ResumenHistoricoEstado, A217ResumenHistoricoEstado, A1EmpresaId, A212ResumenPendienteFecha, A215ResumenHisoricoSecuencia});
				pr_default.readNext(0);
			}
			pr_default.close(0);
			// Runs only after cursor 0 is closed, so pass two sees the states that pass one wrote.
			// With the test's arguments 1, 2024-01-15 and 0, only the unsent row (1, 2024-01-15,
			// 1) ends as FC with EnviadoDgi 1.
			pr_default.dynParam(2, new Object[] {AV21ParmEmpresaId, AV23parmResumenPendienteFecha, AV22parmResumenHisoricoSecuencia, A1EmpresaId, A212ResumenPendienteFecha, A215ResumenHisoricoSecuencia, A217ResumenHistoricoEstado, A218ResumenHistoricoEnviadoDgi});
			/* Using cursor P004W4 */
			pr_default.execute(2, new Object[] {AV21ParmEmpresaId, AV23parmResumenPendienteFecha, AV22parmResumenHisoricoSecuencia});
			while ( (pr_default.getStatus(2) != 101) )
			{
				A217ResumenHistoricoEstado = P004W4_A217ResumenHistoricoEstado[0];
				n217ResumenHistoricoEstado = P004W4_n217ResumenHistoricoEstado[0];
				A215ResumenHisoricoSecuencia = P004W4_A215ResumenHisoricoSecuencia[0];
				A212ResumenPendienteFecha = P004W4_A212ResumenPendienteFecha[0];
				A1EmpresaId = P004W4_A1EmpresaId[0];
				A219ResumenHistoricoWSError = P004W4_A219ResumenHistoricoWSError[0];
				A220ResumenHistoricoWSRespuesta = P004W4_A220ResumenHistoricoWSRespuesta[0];
				A221ResumenHistoricoWSRespuestaCon = P004W4_A221ResumenHistoricoWSRespuestaCon[0];
				// The only value pass two changes; the state, its null flag and the three WS
				// fields are written back as read.
				A218ResumenHistoricoEnviadoDgi = 1;
				/* Using cursor P004W5 */
				pr_default.execute(3, new Object[] {n217ResumenHistoricoEstado, A217ResumenHistoricoEstado, A218ResumenHistoricoEnviadoDgi, A219ResumenHistoricoWSError, A220ResumenHistoricoWSRespuesta, A221ResumenHistoricoWSRespuestaCon, A1EmpresaId, A212ResumenPendienteFecha, A215ResumenHisoricoSecuencia});
				pr_default.readNext(2);
			}
			pr_default.close(2);
		}

		private IDataStoreProvider pr_default;
		private long A1EmpresaId;
		private DateTime A212ResumenPendienteFecha;
		private short A215ResumenHisoricoSecuencia, A218ResumenHistoricoEnviadoDgi;
		private bool n217ResumenHistoricoEstado;
		private string A217ResumenHistoricoEstado, A219ResumenHistoricoWSError, A220ResumenHistoricoWSRespuesta, A221ResumenHistoricoWSRespuestaCon;
		private long[] P004W2_A1EmpresaId = [0], P004W4_A1EmpresaId = [0];
		private DateTime[] P004W2_A212ResumenPendienteFecha = [default], P004W4_A212ResumenPendienteFecha = [default];
		private short[] P004W2_A215ResumenHisoricoSecuencia = [0], P004W2_A218ResumenHistoricoEnviadoDgi = [0], P004W4_A215ResumenHisoricoSecuencia = [0], P004W4_A218ResumenHistoricoEnviadoDgi = [0];
		private bool[] P004W2_n217ResumenHistoricoEstado = [false], P004W4_n217ResumenHistoricoEstado = [false];
		private string[] P004W2_A217ResumenHistoricoEstado = [""], P004W4_A217ResumenHistoricoEstado = [""], P004W4_A219ResumenHistoricoWSError = [""], P004W4_A220ResumenHistoricoWSRespuesta = [""], P004W4_A221ResumenHistoricoWSRespuestaCon = [""];
	}
}

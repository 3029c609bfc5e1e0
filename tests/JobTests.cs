/*
 * Runs each job against its own temporary SQLite database built from Enterprise.sql and checks the
 * values it leaves. Sql opens the context on its first call and prepends the schema script to that
 * statement, so a test must call Sql before it uses context. xUnit creates a new JobTests for each
 * test, so the databases are not shared.
 */
using System;
using System.IO;
using GeneXus.Application;
using GeneXus.Programs;
using Xunit;

public class JobTests
{
	GxContext context;

	// Runs sql on a new database made from the schema.
	Object Sql( string sql )
	{
		if ( context == null )
		{
			// The variable is process-wide and stays set, so the GxContext that Main creates by
			// itself opens this same file.
			Environment.SetEnvironmentVariable("GX_DATASOURCE", Path.GetTempFileName());
			context = new GxContext();
			sql = File.ReadAllText(AppContext.BaseDirectory + "Enterprise.sql") + sql;
		}
		var cmd = context.Connection.CreateCommand();
		cmd.CommandText = sql;
		return cmd.ExecuteScalar();
	}

	[Fact]
	public void ConsultarResumenesMarksOnlyUnsentRowsInsideTheFilters()
	{
		Sql("INSERT INTO ResumenPendienteHistorico VALUES (1,'2024-01-15',1,'PE',0,'','',''), (1,'2024-01-15',2,'PE',1,'','',''), (1,'2024-01-16',1,'PE',0,'','',''), (2,'2024-01-15',1,'PE',0,'','','')");
		string rows = "SELECT group_concat(ResumenHistoricoEstado || ResumenHistoricoEnviadoDgi, ' ') FROM ResumenPendienteHistorico";
		aprcconsultarresumenesgenerados.Main(["1", "2024-01-15", "0"]);
		Assert.Equal("FC1 PE1 PE0 PE0", Sql(rows));
		// With no arguments the filters are 0 and DateTime.MinValue, and no filter applies. Rows 3
		// and 4 become FC1, while row 2, already sent, keeps PE1.
		aprcconsultarresumenesgenerados.Main([]);
		Assert.Equal("FC1 PE1 FC1 FC1", Sql(rows));
	}

	[Fact]
	public void FacturaElectronicaLoadsByKeyWithNullFlags()
	{
		Sql("INSERT INTO FacturaElectronica (EmpresaId,FEFechaAlta,FECabId,FEIDDocSerie,FETOTMntTotal,FECabTmstFirma) VALUES (1,'2024-01-15',7,'A',1220.50,'2024-01-15 10:30:00')");
		facturaelectronica_bc factura = new facturaelectronica_bc(context) { A1EmpresaId = 1, A2FEFechaAlta = new DateTime(2024, 1, 15), A3FECabId = 7 };
		factura.ScanKeyStart0173();
		Assert.Equal((1, "A", false, 1220.50m, new DateTime(2024, 1, 15, 10, 30, 0), true), (factura.RcdFound73, factura.A5FEIDDocSerie, factura.n5FEIDDocSerie, factura.A48FETOTMntTotal, factura.A102FECabTmstFirma, factura.n6FEIDDocNro));
		factura.A3FECabId = 8;
		factura.ScanKeyStart0173();
		Assert.Equal(0, factura.RcdFound73);
	}
}

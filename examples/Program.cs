/*
 * Looks up one FacturaElectronica row by the EmpresaId, FEFechaAlta and FECabId values in
 * args[0..2] and prints four of its fields, or a not-found message.
 */
using System;
using GeneXus.Programs;
facturaelectronica_bc factura = new facturaelectronica_bc(new GeneXus.Application.GxContext());
factura.A1EmpresaId = long.Parse(args[0]);
factura.A2FEFechaAlta = DateTime.Parse(args[1]);
factura.A3FECabId = long.Parse(args[2]);
factura.ScanKeyStart0173();
Console.WriteLine(factura.RcdFound73 == 0 ? "No invoice has that key" : $"{factura.A5FEIDDocSerie} {factura.A6FEIDDocNro} {factura.A15FEEMIRznSoc} {factura.A48FETOTMntTotal}");

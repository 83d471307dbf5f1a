/*
 * Reads translation metadata from the shared JSON Root to build script bindings and compiled
 * cutscene events for an overlay. Script resolves one script's address and original bytes, and
 * Events merges a YAML event file with the overlay's entity table before compiling.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Http;
using System.Runtime;
using System.Reflection;
using System.Text.Json;
using System.Text;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using StbImageSharp;
using Recompiled;

namespace Recompiled.Translation;

internal static partial class TranslationBindings
{
	internal static readonly JsonElement Root;

	internal static ScriptBinding Script(string id)
	{
		if (!Root.GetProperty("scripts").TryGetProperty(id, out JsonElement item)) return null;
		// Address is base plus the hex offset minus loadOffset; for example, base 0x80000000,
		// offset "1A0" and loadOffset 0x20 give 0x80000180, and checked arithmetic throws on uint
		// overflow.
		uint address = checked(item.GetProperty("base").GetUInt32() + Convert.ToUInt32(item.GetProperty("offset").GetString(), 16) - (uint)item.GetProperty("loadOffset").GetInt32());
		return new(item.GetProperty("overlay").GetString(), item.GetProperty("kind").GetString(), address, Convert.FromHexString(item.GetProperty("originalHex").GetString()));
	}

	internal static ScriptEvents Events(string overlay, string path)
	{
		// Returns null when the file is missing or the overlay has no events entry.
		if (!File.Exists(path) || !Root.GetProperty("events").TryGetProperty(overlay, out JsonElement item)) return null;
		Dictionary<string, int> entities = new(StringComparer.Ordinal);
		// Each row is a name and id pair; a repeated name keeps its last id.
		if (Root.GetProperty("entities").TryGetProperty(overlay, out JsonElement rows)) foreach (JsonElement row in rows.EnumerateArray()) entities[row[0].GetString()] = row[1].GetInt32();
		List<string[]> rawEvents = ScriptYaml.Read(File.ReadAllText(path), "events");
		// The overlay's events value is parsed as hexadecimal before compiling.
		return ScriptData.CompileEvents(overlay + ":cutscene_events", rawEvents, Convert.ToUInt32(item.GetString(), 16), entities);
	}
}

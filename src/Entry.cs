using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Bios;
using ZalriVel.Runtime.Cdrom;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Modding;

namespace Recompiled;

public static class Entry
{
  /// <summary>
  /// Initialise the Runtime, open the disc, register every overlay's
  /// dispatch table, load the main executable and start the main entry point.
  /// </summary>
  public static void Run(IMemory m, string? cuePath = null, string? title = null)
  {
    // This must run first, before the wait, the disc open and every dispatcher call. A null title
    // falls back to the built-in default.
    Runtime.Initialize(title ?? "SoTN");
    // The open below happens only after this wait returns. A non-null cuePath skips
    // Runtime.CdPath, but this wait still runs anyway.
    Runtime.WaitForValidDisc();
    // The using declaration disposes the disc only when Run exits, which is after Dispatcher.Call
    // below returns or throws. The CdController built on it, and the memory that holds that
    // controller, must not read the disc after Run has exited.
    using var disc = DiscFs.Open(cuePath ?? Runtime.CdPath);
    var cd         = new CdController(disc, m);
    // The controller is attached to memory before any load goes through it.
    m.SetCd(cd);



    // Tables are keyed by these strings, and Dispatcher.Load and Call can only reach a name
    // registered here. Every name in this list appears exactly once. Adding an overlay means
    // adding its Register line before ModLoader.LoadAll.
    Dispatcher.Register("main", new MainDispatchTable());

    Dispatcher.Register("dra", new DraDispatchTable());
    Dispatcher.Register("ric", new RicDispatchTable());
    Dispatcher.Register("cen", new CenDispatchTable());
    Dispatcher.Register("chi", new ChiDispatchTable());
    Dispatcher.Register("dai", new DaiDispatchTable());
    Dispatcher.Register("wrp", new WrpDispatchTable());
    Dispatcher.Register("top", new TopDispatchTable());
    Dispatcher.Register("cat", new CatDispatchTable());
    Dispatcher.Register("nz0", new Nz0DispatchTable());
    Dispatcher.Register("nz1", new Nz1DispatchTable());
    Dispatcher.Register("np3", new Np3DispatchTable());
    Dispatcher.Register("lib", new LibDispatchTable());
    Dispatcher.Register("mad", new MadDispatchTable());
    Dispatcher.Register("are", new AreDispatchTable());
    Dispatcher.Register("dre", new DreDispatchTable());
    Dispatcher.Register("rare", new RareDispatchTable());
    Dispatcher.Register("rcat", new RcatDispatchTable());
    Dispatcher.Register("rwrp", new RwrpDispatchTable());
    Dispatcher.Register("rtop", new RtopDispatchTable());
    Dispatcher.Register("sel", new SelDispatchTable());
    Dispatcher.Register("bo4", new Bo4DispatchTable());
    Dispatcher.Register("bo6", new Bo6DispatchTable());
    Dispatcher.Register("mar", new MarDispatchTable());
    Dispatcher.Register("rbo0", new Rbo0DispatchTable());
    Dispatcher.Register("rbo3", new Rbo3DispatchTable());
    Dispatcher.Register("rbo5", new Rbo5DispatchTable());
    Dispatcher.Register("st0", new St0DispatchTable());
    Dispatcher.Register("no0", new No0DispatchTable());
    Dispatcher.Register("no1", new No1DispatchTable());
    Dispatcher.Register("no2", new No2DispatchTable());
    Dispatcher.Register("no3", new No3DispatchTable());
    Dispatcher.Register("no4", new No4DispatchTable());
    Dispatcher.Register("rnz0", new Rnz0DispatchTable());
    Dispatcher.Register("rcen", new RcenDispatchTable());
    Dispatcher.Register("rchi", new RchiDispatchTable());
    Dispatcher.Register("rdai", new RdaiDispatchTable());
    Dispatcher.Register("rlib", new RlibDispatchTable());
    Dispatcher.Register("rno0", new Rno0DispatchTable());
    Dispatcher.Register("rno1", new Rno1DispatchTable());
    Dispatcher.Register("rno2", new Rno2DispatchTable());
    Dispatcher.Register("rno3", new Rno3DispatchTable());
#if false // Left out of the build (see README): needs Rno4DispatchTable, which nothing defines
    Dispatcher.Register("rno4", new Rno4DispatchTable());
#endif
    Dispatcher.Register("rnz1", new Rnz1DispatchTable());
    Dispatcher.Register("te1", new Te1DispatchTable());
    Dispatcher.Register("te2", new Te2DispatchTable());
    Dispatcher.Register("te3", new Te3DispatchTable());
    Dispatcher.Register("te4", new Te4DispatchTable());
    Dispatcher.Register("te5", new Te5DispatchTable());
    Dispatcher.Register("bo0", new Bo0DispatchTable());
    Dispatcher.Register("bo1", new Bo1DispatchTable());
    Dispatcher.Register("bo2", new Bo2DispatchTable());
    Dispatcher.Register("bo3", new Bo3DispatchTable());
    Dispatcher.Register("bo5", new Bo5DispatchTable());
    Dispatcher.Register("bo7", new Bo7DispatchTable());
    Dispatcher.Register("rbo1", new Rbo1DispatchTable());
    Dispatcher.Register("rbo2", new Rbo2DispatchTable());
    Dispatcher.Register("rbo4", new Rbo4DispatchTable());
    Dispatcher.Register("rbo6", new Rbo6DispatchTable());
    Dispatcher.Register("rbo7", new Rbo7DispatchTable());
    Dispatcher.Register("rbo8", new Rbo8DispatchTable());
#if false // Left out of the build (see README): needs Tt_000DispatchTable, itself left out
    Dispatcher.Register("tt_000", new Tt_000DispatchTable());
#endif
    Dispatcher.Register("tt_001", new Tt_001DispatchTable());
    Dispatcher.Register("tt_002", new Tt_002DispatchTable());
    Dispatcher.Register("tt_003", new Tt_003DispatchTable());
    Dispatcher.Register("tt_004", new Tt_004DispatchTable());
    Dispatcher.Register("tt_005", new Tt_005DispatchTable());
    Dispatcher.Register("tt_006", new Tt_006DispatchTable());
#if false // Left out of the build (see README): needs W0_000DispatchTable, which nothing defines
    Dispatcher.Register("w0_000", new W0_000DispatchTable());
#endif
#if false // Left out of the build (see README): needs W0_001DispatchTable, itself left out
    Dispatcher.Register("w0_001", new W0_001DispatchTable());
#endif
    Dispatcher.Register("w0_002", new W0_002DispatchTable());
    Dispatcher.Register("w0_003", new W0_003DispatchTable());
    Dispatcher.Register("w0_004", new W0_004DispatchTable());
#if false // Left out of the build (see README): needs W0_005DispatchTable and W0_006DispatchTable, themselves left out
    Dispatcher.Register("w0_005", new W0_005DispatchTable());
    Dispatcher.Register("w0_006", new W0_006DispatchTable());
#endif
    Dispatcher.Register("w0_007", new W0_007DispatchTable());
    Dispatcher.Register("w0_008", new W0_008DispatchTable());
    Dispatcher.Register("w0_009", new W0_009DispatchTable());
    Dispatcher.Register("w0_010", new W0_010DispatchTable());
#if false // Left out of the build (see README): needs W0_011DispatchTable and W0_012DispatchTable, themselves left out
    Dispatcher.Register("w0_011", new W0_011DispatchTable());
    Dispatcher.Register("w0_012", new W0_012DispatchTable());
#endif
    Dispatcher.Register("w0_013", new W0_013DispatchTable());
#if false // Left out of the build (see README): needs W0_014DispatchTable, itself left out
    Dispatcher.Register("w0_014", new W0_014DispatchTable());
#endif
    Dispatcher.Register("w0_015", new W0_015DispatchTable());
#if false // Left out of the build (see README): needs W0_016DispatchTable, itself left out
    Dispatcher.Register("w0_016", new W0_016DispatchTable());
#endif
    Dispatcher.Register("w0_017", new W0_017DispatchTable());
    Dispatcher.Register("w0_018", new W0_018DispatchTable());
#if false // Left out of the build (see README): needs W0_019DispatchTable, itself left out
    Dispatcher.Register("w0_019", new W0_019DispatchTable());
#endif
    Dispatcher.Register("w0_020", new W0_020DispatchTable());
#if false // Left out of the build (see README): needs W0_021DispatchTable and W0_022DispatchTable, themselves left out
    Dispatcher.Register("w0_021", new W0_021DispatchTable());
    Dispatcher.Register("w0_022", new W0_022DispatchTable());
#endif
    Dispatcher.Register("w0_023", new W0_023DispatchTable());
#if false // Left out of the build (see README): needs W0_024DispatchTable and W0_025DispatchTable, themselves left out
    Dispatcher.Register("w0_024", new W0_024DispatchTable());
    Dispatcher.Register("w0_025", new W0_025DispatchTable());
#endif
    Dispatcher.Register("w0_026", new W0_026DispatchTable());
    Dispatcher.Register("w0_027", new W0_027DispatchTable());
#if false // Left out of the build (see README): needs W0_028DispatchTable and W0_029DispatchTable, themselves left out
    Dispatcher.Register("w0_028", new W0_028DispatchTable());
    Dispatcher.Register("w0_029", new W0_029DispatchTable());
#endif
    Dispatcher.Register("w0_030", new W0_030DispatchTable());
#if false // Left out of the build (see README): needs W0_031DispatchTable and W0_032DispatchTable, themselves left out
    Dispatcher.Register("w0_031", new W0_031DispatchTable());
    Dispatcher.Register("w0_032", new W0_032DispatchTable());
#endif
    Dispatcher.Register("w0_033", new W0_033DispatchTable());
    Dispatcher.Register("w0_034", new W0_034DispatchTable());
    Dispatcher.Register("w0_035", new W0_035DispatchTable());
    Dispatcher.Register("w0_036", new W0_036DispatchTable());
#if false // Left out of the build (see README): needs W0_037DispatchTable, itself left out
    Dispatcher.Register("w0_037", new W0_037DispatchTable());
#endif
    Dispatcher.Register("w0_038", new W0_038DispatchTable());
    Dispatcher.Register("w0_039", new W0_039DispatchTable());
#if false // Left out of the build (see README): needs W0_040DispatchTable, W0_041DispatchTable, W0_042DispatchTable and W0_043DispatchTable, themselves left out
    Dispatcher.Register("w0_040", new W0_040DispatchTable());
    Dispatcher.Register("w0_041", new W0_041DispatchTable());
    Dispatcher.Register("w0_042", new W0_042DispatchTable());
    Dispatcher.Register("w0_043", new W0_043DispatchTable());
#endif
    Dispatcher.Register("w0_044", new W0_044DispatchTable());
    Dispatcher.Register("w0_045", new W0_045DispatchTable());
    Dispatcher.Register("w0_046", new W0_046DispatchTable());
#if false // Left out of the build (see README): needs W0_047DispatchTable and W0_048DispatchTable, themselves left out
    Dispatcher.Register("w0_047", new W0_047DispatchTable());
    Dispatcher.Register("w0_048", new W0_048DispatchTable());
#endif
    Dispatcher.Register("w0_049", new W0_049DispatchTable());
#if false // Left out of the build (see README): needs W0_050DispatchTable and W0_051DispatchTable, themselves left out
    Dispatcher.Register("w0_050", new W0_050DispatchTable());
    Dispatcher.Register("w0_051", new W0_051DispatchTable());
#endif
    Dispatcher.Register("w0_052", new W0_052DispatchTable());
    Dispatcher.Register("w0_053", new W0_053DispatchTable());
#if false // Left out of the build (see README): needs W0_054DispatchTable and W0_055DispatchTable, themselves left out
    Dispatcher.Register("w0_054", new W0_054DispatchTable());
    Dispatcher.Register("w0_055", new W0_055DispatchTable());
#endif
    Dispatcher.Register("w0_056", new W0_056DispatchTable());
    Dispatcher.Register("w0_057", new W0_057DispatchTable());
#if false // Left out of the build (see README): needs W0_058DispatchTable, itself left out
    Dispatcher.Register("w0_058", new W0_058DispatchTable());
#endif
    Dispatcher.Register("w1_000", new W1_000DispatchTable());
    Dispatcher.Register("w1_001", new W1_001DispatchTable());
    Dispatcher.Register("w1_002", new W1_002DispatchTable());
    Dispatcher.Register("w1_003", new W1_003DispatchTable());
    Dispatcher.Register("w1_004", new W1_004DispatchTable());
#if false // Left out of the build (see README): needs W1_005DispatchTable, W1_006DispatchTable, W1_007DispatchTable, W1_008DispatchTable and W1_009DispatchTable, themselves left out
    Dispatcher.Register("w1_005", new W1_005DispatchTable());
    Dispatcher.Register("w1_006", new W1_006DispatchTable());
    Dispatcher.Register("w1_007", new W1_007DispatchTable());
    Dispatcher.Register("w1_008", new W1_008DispatchTable());
    Dispatcher.Register("w1_009", new W1_009DispatchTable());
#endif
    Dispatcher.Register("w1_010", new W1_010DispatchTable());
#if false // Left out of the build (see README): needs W1_011DispatchTable, W1_012DispatchTable, W1_013DispatchTable, W1_014DispatchTable and W1_015DispatchTable, themselves left out
    Dispatcher.Register("w1_011", new W1_011DispatchTable());
    Dispatcher.Register("w1_012", new W1_012DispatchTable());
    Dispatcher.Register("w1_013", new W1_013DispatchTable());
    Dispatcher.Register("w1_014", new W1_014DispatchTable());
    Dispatcher.Register("w1_015", new W1_015DispatchTable());
#endif
    Dispatcher.Register("w1_016", new W1_016DispatchTable());
#if false // Left out of the build (see README): needs W1_017DispatchTable and W1_018DispatchTable, themselves left out
    Dispatcher.Register("w1_017", new W1_017DispatchTable());
    Dispatcher.Register("w1_018", new W1_018DispatchTable());
#endif
    Dispatcher.Register("w1_019", new W1_019DispatchTable());
#if false // Left out of the build (see README): needs W1_020DispatchTable and W1_021DispatchTable, themselves left out
    Dispatcher.Register("w1_020", new W1_020DispatchTable());
    Dispatcher.Register("w1_021", new W1_021DispatchTable());
#endif
    Dispatcher.Register("w1_022", new W1_022DispatchTable());
    Dispatcher.Register("w1_023", new W1_023DispatchTable());
#if false // Left out of the build (see README): needs W1_024DispatchTable, itself left out
    Dispatcher.Register("w1_024", new W1_024DispatchTable());
#endif
    Dispatcher.Register("w1_025", new W1_025DispatchTable());
#if false // Left out of the build (see README): needs W1_026DispatchTable, W1_027DispatchTable, W1_028DispatchTable and W1_029DispatchTable, themselves left out
    Dispatcher.Register("w1_026", new W1_026DispatchTable());
    Dispatcher.Register("w1_027", new W1_027DispatchTable());
    Dispatcher.Register("w1_028", new W1_028DispatchTable());
    Dispatcher.Register("w1_029", new W1_029DispatchTable());
#endif
    Dispatcher.Register("w1_030", new W1_030DispatchTable());
    Dispatcher.Register("w1_031", new W1_031DispatchTable());
#if false // Left out of the build (see README): needs W1_032DispatchTable, W1_033DispatchTable, W1_034DispatchTable, W1_035DispatchTable, W1_036DispatchTable, W1_037DispatchTable, W1_038DispatchTable, W1_039DispatchTable, W1_040DispatchTable, W1_041DispatchTable, W1_042DispatchTable and W1_043DispatchTable, themselves left out
    Dispatcher.Register("w1_032", new W1_032DispatchTable());
    Dispatcher.Register("w1_033", new W1_033DispatchTable());
    Dispatcher.Register("w1_034", new W1_034DispatchTable());
    Dispatcher.Register("w1_035", new W1_035DispatchTable());
    Dispatcher.Register("w1_036", new W1_036DispatchTable());
    Dispatcher.Register("w1_037", new W1_037DispatchTable());
    Dispatcher.Register("w1_038", new W1_038DispatchTable());
    Dispatcher.Register("w1_039", new W1_039DispatchTable());
    Dispatcher.Register("w1_040", new W1_040DispatchTable());
    Dispatcher.Register("w1_041", new W1_041DispatchTable());
    Dispatcher.Register("w1_042", new W1_042DispatchTable());
    Dispatcher.Register("w1_043", new W1_043DispatchTable());
#endif
    Dispatcher.Register("w1_044", new W1_044DispatchTable());
#if false // Left out of the build (see README): needs W1_045DispatchTable, itself left out
    Dispatcher.Register("w1_045", new W1_045DispatchTable());
#endif
    Dispatcher.Register("w1_046", new W1_046DispatchTable());
#if false // Left out of the build (see README): needs W1_047DispatchTable and W1_048DispatchTable, themselves left out
    Dispatcher.Register("w1_047", new W1_047DispatchTable());
    Dispatcher.Register("w1_048", new W1_048DispatchTable());
#endif
    Dispatcher.Register("w1_049", new W1_049DispatchTable());
    Dispatcher.Register("w1_050", new W1_050DispatchTable());
#if false // Left out of the build (see README): needs W1_051DispatchTable and W1_052DispatchTable, themselves left out
    Dispatcher.Register("w1_051", new W1_051DispatchTable());
    Dispatcher.Register("w1_052", new W1_052DispatchTable());
#endif
    Dispatcher.Register("w1_053", new W1_053DispatchTable());
    Dispatcher.Register("w1_054", new W1_054DispatchTable());
    Dispatcher.Register("w1_055", new W1_055DispatchTable());
#if false // Left out of the build (see README): needs W1_056DispatchTable, itself left out
    Dispatcher.Register("w1_056", new W1_056DispatchTable());
#endif
    Dispatcher.Register("w1_057", new W1_057DispatchTable());
    Dispatcher.Register("w1_058", new W1_058DispatchTable());

    // Mods load after every dispatch table is registered, so every overlay name already exists
    // when a mod runs. They also load before the executable is copied and before "main" is loaded.
    ModLoader.LoadAll();

    // This reads through the CD controller, so it depends on m.SetCd above. It must also come
    // before Dispatcher.Load("main").
    cd.LoadToMemory("SLUS_000.67", 0x80010000u, 2048, 561152);
    // This comes after the copy, so "main" is loaded only once its bytes are in emulated memory.
    Dispatcher.Load("main");

    // GP starts at zero and SP at a fixed top address. These values are part of the state the code
    // called below starts with.
    var ctx = new CpuContext { GP = 0, SP = 0x801FFFF0 };
    // FP is copied from SP, so both registers start at the same address.
    ctx.FP = ctx.SP;
    // RA is cleared, so the first called routine starts with a return address of zero.
    ctx.RA = 0;
    // The context is handed to the runtime before the BIOS is set up and before the first
    // dispatch. Call receives this same ctx object.
    Runtime.SetContext(ctx, m);
    // The BIOS gets the same memory instance that received the CD controller and the loaded
    // executable.
    ZalriVel.Runtime.Bios.Bios.Init(m);
    // Game code runs from here, so every step above must be finished before this call. When it
    // returns or throws, the disc is disposed.
    Dispatcher.Call(ctx, m, 0x80010DFCu);
  }
}

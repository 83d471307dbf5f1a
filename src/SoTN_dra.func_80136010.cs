using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_dra {
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void func_80136010(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;
    c.SP -= 24u;
    mem.WriteU32(c.SP + 16u, c.S0);
    // S0 points at the key-status buffer that SpuGetAllKeysStatus fills. The checks below read its
    // bytes by offset from this base.
    c.S0 = 0x80140000u;
    c.S0 -= 28828u;
    mem.WriteU32(c.SP + 20u, c.RA);
    c.A0 = c.S0;
    c.RA = 0x8013602Cu;
    SoTN_main.SpuGetAllKeysStatus(c, m);
    c.V0 = 0x80140000u;
    c.V0 = mem.ReadU8(c.V0 - 28476u);
    // When the flag at -28476 is set, only the statuses at offsets 18 and 19 are checked.
    // Otherwise each of four pairs from offset 12 is checked against its own entries.
    if (c.V0 != 0u) {
      c.A1 = 0u;
      c.V0 = 0x80140000u;
      c.V0 = mem.ReadU8(c.V0 - 28810u);
      c.V1 = 0x80140000u;
      c.V1 = mem.ReadU8(c.V1 - 28809u);
      c.V0 += c.V1;
      // Shifting left by 24 keeps only the low byte of the sum, so two statuses of 128 each add up
      // to 256 and test as silent.
      c.V0 <<= 24;
      if (c.V0 == 0u) {
        c.At = 0x80140000u;
        mem.WriteU16(c.At - 18858u, 0);
        c.At = 0x80140000u;
        mem.WriteU16(c.At - 20774u, 0);
      }
    } else {
      c.A1 = 0u;
      c.T0 = 0x80140000u;
      c.T0 -= 20780u;
      c.A3 = 0x80140000u;
      c.A3 -= 18864u;
      c.A2 = c.S0 + 13u;
      c.A0 = c.S0 + 12u;
      while (true) {
        // Polling on each pass lets pending interrupts run during the loop.
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU8(c.A0);
        c.V1 = mem.ReadU8(c.A2);
        c.V0 += c.V1;
        c.V0 <<= 24;
        if (c.V0 != 0u) {
          c.A2 += 2u;
        } else {
          c.A2 += 2u;
          mem.WriteU16(c.A3 + 0, 0);
          mem.WriteU16(c.T0 + 0, 0);
        }
        c.T0 += 2u;
        c.A3 += 2u;
        c.A1 += 0x1u;
        c.V0 = ((int)c.A1 < 0x4 ? 1u : 0u);
        if (c.V0 == 0u) break;
        c.A0 += 2u;
      }
      c.A0 += 2u;
    }
    c.V0 = 0x80140000u;
    c.V0 = mem.ReadU8(c.V0 - 28476u);
    if (c.V0 != 0u) {
      c.A1 = 0u;
      c.V0 = 0x80140000u;
      c.V0 = (uint)(short)mem.ReadU16(c.V0 - 20854u);
      if (c.V0 == 0u) {
        c.V0 = 0x80140000u;
        c.V0 = mem.ReadU8(c.V0 - 28814u);
        c.V1 = 0x80140000u;
        c.V1 = mem.ReadU8(c.V1 - 28813u);
        c.V0 += c.V1;
        c.V1 = 0x80140000u;
        c.V1 = mem.ReadU8(c.V1 - 28812u);
        c.A0 = 0x80140000u;
        c.A0 = mem.ReadU8(c.A0 - 28811u);
        c.V0 += c.V1;
        c.V0 += c.A0;
        c.V0 <<= 24;
        if (c.V0 == 0u) {
          c.At = 0x80140000u;
          mem.WriteU16(c.At - 18866u, 0);
          c.At = 0x80140000u;
          mem.WriteU16(c.At - 20826u, 0);
        }
      }
    } else {
      c.A1 = 0u;
      c.T4 = 0x80140000u;
      c.T4 -= 18872u;
      c.V0 = 0x80140000u;
      c.V0 -= 28828u;
      // Group i covers status bytes 4i to 4i+3, so the three groups span offsets 0 to 11.
      c.T3 = c.V0 + 3u;
      c.T2 = c.V0 + 2u;
      c.T1 = c.V0 + 1u;
      c.T0 = c.V0 + 0u;
      c.A3 = 0x80140000u;
      c.A3 -= 20860u;
      while (true) {
        Interrupts.Poll(c, m);
        c.V0 = (uint)(short)mem.ReadU16(c.A3 + 0);
        // A nonzero halfword keeps this group's entries even when all four of its voices are
        // silent.
        if (c.V0 != 0u) {
          c.A2 = c.A1 << 1;
        } else {
          c.A2 = c.A1 << 1;
          c.V0 = mem.ReadU8(c.T0 + 0);
          c.V1 = mem.ReadU8(c.T1 + 0);
          c.V0 += c.V1;
          c.V1 = mem.ReadU8(c.T2 + 0);
          c.A0 = mem.ReadU8(c.T3 + 0);
          c.V0 += c.V1;
          c.V0 += c.A0;
          c.V0 <<= 24;
          if (c.V0 == 0u) {
            mem.WriteU16(c.T4 + 0, 0);
            c.At = 0x80140000u;
            c.At += c.A2;
            mem.WriteU16(c.At - 20832u, 0);
          }
        }
        c.T4 += 2u;
        c.T3 += 4u;
        c.T2 += 4u;
        c.T1 += 4u;
        c.T0 += 4u;
        c.A1 += 0x1u;
        c.V0 = ((int)c.A1 < 0x3 ? 1u : 0u);
        if (c.V0 == 0u) break;
        c.A3 += 2u;
      }
      c.A3 += 2u;
    }
    c.RA = mem.ReadU32(c.SP + 20u);
    c.S0 = mem.ReadU32(c.SP + 16u);
    c.SP += 24u;
  }
#if false // Left out of the build (see README): needs ExecSfx, which nothing defines
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void func_801361F8(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;
    c.V0 = 0x80140000u;
    c.V0 = mem.ReadU8(c.V0 - 20756u);
    c.SP -= 24u;
    // With the flag at -20756 clear, the whole update is skipped, disc volume included.
    if (c.V0 == 0u) {
      mem.WriteU32(c.SP + 16u, c.RA);
    } else {
      mem.WriteU32(c.SP + 16u, c.RA);
      c.RA = 0x80136214u;
      func_80136010(c, m);
      c.RA = 0x8013621Cu;
      ExecSfx(c, m);
      c.RA = 0x80136224u;
      func_80135D8C(c, m);
      c.RA = 0x8013622Cu;
      ExecSoundCommands(c, m);
      c.RA = 0x80136234u;
      func_80133FCC(c, m);
      c.RA = 0x8013623Cu;
      ExecCdSoundCommands(c, m);
      c.A1 = 0x80140000u;
      c.A1 = mem.ReadU32(c.A1 - 28888u);
      c.A0 = 0u;
      c.RA = 0x8013624Cu;
      // The pending key mask is passed and then cleared, so each mask is released only once.
      SoTN_main.SpuSetKey(c, m);
      c.At = 0x80140000u;
      mem.WriteU32(c.At - 28888u, 0u);
      c.RA = 0x8013625Cu;
      func_80131FCC(c, m);
      c.V0 = 0x80140000u;
      c.V0 = mem.ReadU8(c.V0 - 28640u);
      // A nonzero mute flag sends zero on both channels. Otherwise both channels take the signed
      // value at -18840.
      if (c.V0 == 0u) {
        c.A0 = 0u;
        c.A1 = 0x80140000u;
        c.A1 = (uint)(short)mem.ReadU16(c.A1 - 18840u);
        c.A2 = c.A1 + 0u;
      } else {
        c.A0 = 0u;
        c.A1 = 0u;
        c.A2 = 0u;
      }
      c.RA = 0x80136294u;
      SetCdVolume(c, m);
    }
    c.RA = mem.ReadU32(c.SP + 16u);
    c.SP += 24u;
  }
#endif
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void nullsub_10(CpuContext c, IMemory m) {
    return;
  }
}

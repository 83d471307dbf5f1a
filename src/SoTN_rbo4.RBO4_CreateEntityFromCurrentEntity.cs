/*
 * Runs translated MIPS routines against emulated memory, passing arguments and results through
 * CpuContext registers. Two of them reset an entity block through DestroyEntity_rbo4, stamp it
 * with a 16-bit id, load a per-id word from a table at 0x801803EC, and copy the halfwords at
 * offsets 2 and 6 from a source entity. The third returns 1 in V0 when an entity's halfwords at
 * offsets 2 and 6 lie within 16 and 32 of two global halfwords, and 0 otherwise. Each routine that
 * calls another saves RA and the S registers in its own 32-byte stack frame and restores them
 * before returning.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Console = System.Console;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using StbImageSharp;

namespace Recompiled
{
    public static partial class SoTN_rbo4
    {
      // func_8018C390
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void RBO4_CreateEntityFromCurrentEntity(CpuContext c, IMemory m)
      {
        // A0 holds the id and A1 the entity address. Both are moved into S0 and S1 before the call
        // because DestroyEntity_rbo4 receives the entity in A0 and may change argument registers.
        // The table word is read from 0x80180000 + 1004 + id*4, so id 3 reads 0x801803F8. The
        // source entity is the pointer stored at 0x8006C3B8, loaded only after the reset so the
        // copy reflects its current value. RA is set to the call's return address and restored
        // from the stack at the end.
        PSMemory mem = (PSMemory)m;

          /* 0x000276F8: */ c.SP = c.SP - 32u;
          /* 0x000276FC: */ mem.WriteU32(c.SP + 20u, c.S1);
          /* 0x00027700: */ c.S1 = c.A1;
          /* 0x00027704: */ mem.WriteU32(c.SP + 16u, c.S0);
          /* 0x00027708: */ c.S0 = c.A0;
          /* 0x0002770C: */ mem.WriteU32(c.SP + 24u, c.RA);
          /* 0x00027710: */ c.A0 = c.S1;
          /* 0x00027714: */ c.RA = 0x8019B4A4u;
          /* 0x00027718: */ DestroyEntity_rbo4(c, m);
          /* 0x0002771C: */ mem.WriteU16(c.S1 + 38u, (ushort)c.S0);
          /* 0x00027720: */ c.S0 = c.S0 & 65535u;
          /* 0x00027724: */ c.S0 = c.S0 << 2;
          /* 0x00027728: */ c.At = 0x80180000u;
          /* 0x0002772C: */ c.At = c.At + c.S0;
          /* 0x00027730: */ c.V0 = mem.ReadU32(c.At + 1004u);
          /* 0x00027734: */ c.V1 = 0x80070000u;
          /* 0x00027738: */ c.V1 = mem.ReadU32(c.V1 - 15432u);
          /* 0x0002773C: */ mem.WriteU32(c.S1 + 40u, c.V0);
          /* 0x00027740: */ c.V0 = mem.ReadU16(c.V1 + 2u);
          /* 0x00027744: */ mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
          /* 0x00027748: */ c.V0 = mem.ReadU16(c.V1 + 6u);
          /* 0x0002774C: */ mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
          /* 0x00027750: */ c.RA = mem.ReadU32(c.SP + 24u);
          /* 0x00027754: */ c.S1 = mem.ReadU32(c.SP + 20u);
          /* 0x00027758: */ c.S0 = mem.ReadU32(c.SP + 16u);
          /* 0x0002775C: */ c.SP = c.SP + 32u;
          /* 0x00027760: */ return;
      }

      // func_8018C418
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void RBO4_CreateEntityFromEntity(CpuContext c, IMemory m)
      {
        // Follows the same steps as RBO4_CreateEntityFromCurrentEntity, but the source entity
        // comes from A1 and the target from A2. The source is kept in S2, so the stack frame saves
        // S2 at offset 24 and moves RA to offset 28. The target is reset before any copy, so
        // passing the same entity as source and target would copy values read after the reset.
        PSMemory mem = (PSMemory)m;

          /* 0x00027768: */ c.SP = c.SP - 32u;
          /* 0x0002776C: */ mem.WriteU32(c.SP + 24u, c.S2);
          /* 0x00027770: */ c.S2 = c.A1;
          /* 0x00027774: */ mem.WriteU32(c.SP + 20u, c.S1);
          /* 0x00027778: */ c.S1 = c.A2;
          /* 0x0002777C: */ mem.WriteU32(c.SP + 16u, c.S0);
          /* 0x00027780: */ c.S0 = c.A0;
          /* 0x00027784: */ mem.WriteU32(c.SP + 28u, c.RA);
          /* 0x00027788: */ c.A0 = c.S1;
          /* 0x0002778C: */ c.RA = 0x8019B520u;
          /* 0x00027790: */ DestroyEntity_rbo4(c, m);
          /* 0x00027794: */ mem.WriteU16(c.S1 + 38u, (ushort)c.S0);
          /* 0x00027798: */ c.S0 = c.S0 & 65535u;
          /* 0x0002779C: */ c.S0 = c.S0 << 2;
          /* 0x000277A0: */ c.At = 0x80180000u;
          /* 0x000277A4: */ c.At = c.At + c.S0;
          /* 0x000277A8: */ c.V0 = mem.ReadU32(c.At + 1004u);
          /* 0x000277AC: */ mem.WriteU32(c.S1 + 40u, c.V0);
          /* 0x000277B0: */ c.V0 = mem.ReadU16(c.S2 + 2u);
          /* 0x000277B4: */ mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
          /* 0x000277B8: */ c.V0 = mem.ReadU16(c.S2 + 6u);
          /* 0x000277BC: */ mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
          /* 0x000277C0: */ c.RA = mem.ReadU32(c.SP + 28u);
          /* 0x000277C4: */ c.S2 = mem.ReadU32(c.SP + 24u);
          /* 0x000277C8: */ c.S1 = mem.ReadU32(c.SP + 20u);
          /* 0x000277CC: */ c.S0 = mem.ReadU32(c.SP + 16u);
          /* 0x000277D0: */ c.SP = c.SP + 32u;
          /* 0x000277D4: */ return;
      }

      // func_8019B574
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void func_8019B574(CpuContext c, IMemory m)
      {
        // Each difference is truncated to a signed 16-bit value and then made absolute. For
        // example, a global of 100 against an entity value of 90 gives 10, which is below 17 and
        // passes the first check. If the second pair then differs by 40, which is not below 33, V0
        // ends as 0. The second pair is read only when the first check passes, and V0 always
        // carries the result.
        PSMemory mem = (PSMemory)m;

          /* 0x0003A524: */ c.V0 = 0x80070000u;
          /* 0x0003A528: */ c.V0 = mem.ReadU16(c.V0 + 13274u);
          /* 0x0003A52C: */ c.V1 = mem.ReadU16(c.A0 + 2u);
          /* 0x0003A530: */ c.V0 = c.V0 - c.V1;
          /* 0x0003A534: */ c.V0 = c.V0 << 16;
          /* 0x0003A538: */ c.V0 = (uint)((int)c.V0 >> 16);
          /* 0x0003A53C: */ if ((int)c.V0 < 0)
          {
              /* 0x0003A548: */ c.V0 = 0u - c.V0;
          }
          /* 0x0003A550: */ c.V0 = c.V0 << 16;
          /* 0x0003A554: */ c.V0 = (uint)((int)c.V0 >> 16);
          /* 0x0003A558: */ c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
          /* 0x0003A55C: */ if (c.V0 == 0u)
          {
              /* 0x0003A5B0: */ c.V0 = 0u;
              /* 0x0003A5B4: */ return;
          }
          /* 0x0003A564: */ c.V0 = 0u;
          /* 0x0003A568: */ c.V0 = 0x80070000u;
          /* 0x0003A56C: */ c.V0 = mem.ReadU16(c.V0 + 13278u);
          /* 0x0003A570: */ c.V1 = mem.ReadU16(c.A0 + 6u);
          /* 0x0003A574: */ c.V0 = c.V0 - c.V1;
          /* 0x0003A578: */ c.V0 = c.V0 << 16;
          /* 0x0003A57C: */ c.V0 = (uint)((int)c.V0 >> 16);
          /* 0x0003A580: */ if ((int)c.V0 < 0)
          {
              /* 0x0003A58C: */ c.V0 = 0u - c.V0;
          }
          /* 0x0003A5A0: */ c.V0 = c.V0 << 16;
          /* 0x0003A5A4: */ c.V0 = (uint)((int)c.V0 >> 16);
          /* 0x0003A5A8: */ c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
          /* 0x0003A5AC: */ return;
      }
    }
}

global using LatLngFloat5Dot = Shared.Core.Model.LatLong.LatLngFloat5Dot;
global using JLocation = Shared.Core.JLocation;

CREATE TABLE Users (UserId INT PRIMARY KEY, UserName VARCHAR(50) NOT NULL);
CREATE TABLE Roles (RoleId INT PRIMARY KEY, RoleName VARCHAR(50) NOT NULL);
CREATE TABLE UserRoles (UserId INT REFERENCES Users (UserId), RoleId INT REFERENCES Roles (RoleId));
SELECT u.UserName, r.RoleName FROM Users u JOIN UserRoles ur ON ur.UserId = u.UserId JOIN Roles r ON r.RoleId = ur.RoleId;
